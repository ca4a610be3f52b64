/*
 * Builds a preview for the message chosen in the item list: it fills the header labels, the
 * attachment list and the embedded browser. The selected row's number picks a MapiMessage from the
 * current folder's MessageList, or from this.messages when that list is null. Recipients are split
 * into To, Cc and Bcc strings. Each attachment is written to the system temp folder so the icon
 * manager can give it an icon. The body is written to a temp file as HTML or plain text. Contacts,
 * appointments and tasks also get a small field file (tempdata.xml) and an .mxi manifest naming
 * that file and the body file, and the browser is pointed at the manifest; any other item shows
 * the body file itself.
 */
using Aspose.Email.Outlook;
using Aspose.Email.Outlook.Pst;
using BrightIdeasSoftware;
using System;
using System.Collections;
using System.Collections.Generic; 
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Windows.Forms;

namespace OSTContactConverter
{
    public partial class Form1 : Form
    {
		/// <summary>
		/// Runs on every selection change, so it rewrites the same temp files each time the user
		/// moves through the list. Any exception raised after the row is resolved reaches the outer
		/// catch and is shown in a message box. Labels and lists already updated by then keep their
		/// new values, while the browser keeps its previous page.
		/// </summary>
		private void ItemListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// With nothing selected the handler does nothing at all, so the labels, attachment
			// list and browser still show the previously selected item.
			object selectedObject = this.itemListView.SelectedObject;
			string s = "";
			bool flag = selectedObject == null;
			if (!flag)
			{
				// The list view holds clsMessageHeader rows. These give the From, Subject and Date
				// text shown in the labels, and the number that locates the full message.
				clsMessageHeader entry = (clsMessageHeader)selectedObject;
				bool flag2 = entry != null;
				if (flag2)
				{
					s = entry.no.ToString();
					try
					{
						// The row number passes through a string and int.Parse. A value that does
						// not parse, or that falls outside the chosen list, throws and is reported
						// by the outer catch.
						int index = int.Parse(s);
						Aspose.Email.Outlook.MapiMessage message = null;
						// Two message sources exist: the folder's own MessageList when it has been
						// filled, otherwise the form-level messages list. The same index is used
						// for whichever one is chosen, so both must be ordered to match the row
						// numbers.
						bool flag3 = this.currentFolder.MessageList == null;
						if (flag3)
						{
							message = this.messages[index];
						}
						else
						{
							message = this.currentFolder.MessageList[index];
						}
						// A null entry in the list leaves everything as it was: no labels,
						// attachments or preview are touched.
						bool flag4 = message == null;
						if (!flag4)
						{
							string toList = "";
							string ccList = "";
							string bccList = "";
							try
							{
								// Each recipient is appended to the list that matches its type as
								// the display name, the address in angle brackets, and a trailing
								// "; ". Two To recipients therefore give two such segments in
								// toList, each ending in "; ".
								using (IEnumerator<Aspose.Email.Outlook.MapiRecipient> enumerator = message.Recipients.GetEnumerator())
								{
									while (((IEnumerator)enumerator).MoveNext())
									{
										Aspose.Email.Outlook.MapiRecipient mapiRecipient = enumerator.Current;
										bool flag5 = mapiRecipient.RecipientType == Aspose.Email.Outlook.MapiRecipientType.MAPI_TO;
										if (flag5)
										{
											toList = toList + mapiRecipient.DisplayName + "<" + mapiRecipient.EmailAddress + ">; ";
										}
										bool flag6 = mapiRecipient.RecipientType == Aspose.Email.Outlook.MapiRecipientType.MAPI_CC;
										if (flag6)
										{
											ccList = ccList + mapiRecipient.DisplayName + "<" + mapiRecipient.EmailAddress + ">; ";
										}
										bool flag7 = mapiRecipient.RecipientType == Aspose.Email.Outlook.MapiRecipientType.MAPI_BCC;
										if (flag7)
										{
											bccList = bccList + mapiRecipient.DisplayName + "<" + mapiRecipient.EmailAddress + ">; ";
										}
									}
								}
							}
							catch
							{
							}
							// From, Subject and Date come from the list row rather than the
							// message, while To and Cc come from the recipients gathered above.
							// Label 5 holds the date and labels 3 and 4 hold To and Cc.
							this.headerValueLabel1.Text = entry.From;
							this.headerValueLabel2.Text = entry.Subject;
							this.headerValueLabel5.Text = entry.Date;
							this.headerValueLabel3.Text = toList;
							this.headerValueLabel4.Text = ccList;
							// Clearing first keeps the attachment list in step with the current
							// message. A message with no attachments leaves it empty.
							this.sideListView.Items.Clear();
							bool flag8 = message.Attachments.Count > 0;
							if (flag8)
							{
								foreach (Aspose.Email.Outlook.MapiAttachment mapiAttachment in message.Attachments)
								{
									try
									{
										// Path.GetFileName drops any directory part of the stored
										// name, so the file always lands directly in the temp
										// folder. Attachments sharing a name overwrite each other
										// there, leaving only the last one's bytes on disk.
										string attachmentPath = Path.GetTempPath() + Path.GetFileName(mapiAttachment.FileName);
										WriteBytesToFile(attachmentPath, mapiAttachment.BinaryData);
										// The file written above has to exist before AddFileIcon
										// is called, because the icon is looked up from that path.
										// The row text is the attachment's stored FileName, not
										// the temp path.
										this.sideListView.Items.Add(mapiAttachment.FileName, this.iconListManager.AddFileIcon(attachmentPath));
									}
									catch
									{
									}
								}
							}
							// Path.GetTempPath returns a path ending in a separator, so appending
							// a bare file name yields a file inside the temp folder. The body file
							// is written before the message class is checked because every preview
							// branch below needs bodyPath.
							string bodyPath = Path.GetTempPath();
							bool flag10 = message.BodyType == Aspose.Email.Outlook.BodyContentType.Html;
							if (flag10)
							{
								// The body file names are fixed, so each selection overwrites the
								// previous preview's body. An HTML body is stored as-is.
								bodyPath += "test1.htm";
								File.WriteAllText(bodyPath, message.BodyHtml);
							}
							else
							{
								bool flag11 = message.BodyType == Aspose.Email.Outlook.BodyContentType.PlainText;
								if (flag11)
								{
									bodyPath += "test1.txt";
									File.WriteAllText(bodyPath, message.Body);
								}
								else
								{
									// Any body type other than HTML or plain text, such as RTF,
									// goes through ConvertRtfToHtml and is saved as .htm so the
									// browser renders it.
									bodyPath += "test1.htm";
									File.WriteAllText(bodyPath, this.ConvertRtfToHtml(message.BodyRtf));
								}
							}
							// The class is lowercased and matched with Contains, so "IPM.Contact"
							// and any longer class that contains it both count as contacts.
							// Contacts are tested first, then appointments, then tasks, and
							// everything else falls through to the plain body preview.
							bool flag12 = message.MessageClass.ToLower().Contains("ipm.contact");
							if (flag12)
							{
								// contactXml is a flat run of elements with no enclosing root
								// element. Each field adds its element only when its value is
								// non-empty, and the order of the checks below is the order of the
								// elements in the file.
								string contactXml = "";
								MapiContact mapiContact = new MapiContact();
								// The result of ToMapiMessageItem is cast to MapiContact, and a
								// cast to the wrong type throws InvalidCastException into the
								// outer catch.
								mapiContact = (Aspose.Email.Outlook.MapiContact)message.ToMapiMessageItem();
								string displayName = mapiContact.NameInfo.DisplayName;
								bool flag13 = !string.IsNullOrEmpty(displayName);
								if (flag13)
								{
									// SecurityElement.Escape turns <, >, &, " and ' into XML
									// entities. For example, a display name "A&B" is written as
									// "<NameInfo_DisplayName>A&amp;B</NameInfo_DisplayName>".
									contactXml = contactXml + "<NameInfo_DisplayName>" + SecurityElement.Escape(displayName) + "</NameInfo_DisplayName>";
								}
								bool flag14 = !string.IsNullOrEmpty(mapiContact.ProfessionalInfo.CompanyName);
								if (flag14)
								{
									contactXml = contactXml + "<ProfessionalInfo_Company>" + SecurityElement.Escape(mapiContact.ProfessionalInfo.CompanyName) + "</ProfessionalInfo_Company>";
								}
								bool flag15 = !string.IsNullOrEmpty(mapiContact.ProfessionalInfo.DepartmentName);
								if (flag15)
								{
									contactXml = contactXml + "<ProfessionalInfo_Department>" + SecurityElement.Escape(mapiContact.ProfessionalInfo.DepartmentName) + "</ProfessionalInfo_Department>";
								}
								bool flag16 = !string.IsNullOrEmpty(mapiContact.ProfessionalInfo.ManagerName);
								if (flag16)
								{
									contactXml = contactXml + "<ProfessionalInfo_Manager>" + SecurityElement.Escape(mapiContact.ProfessionalInfo.ManagerName) + "</ProfessionalInfo_Manager>";
								}
								bool flag17 = !string.IsNullOrEmpty(mapiContact.ProfessionalInfo.OfficeLocation);
								if (flag17)
								{
									contactXml = contactXml + "<ProfessionalInfo_Office>" + SecurityElement.Escape(mapiContact.ProfessionalInfo.OfficeLocation) + "</ProfessionalInfo_Office>";
								}
								bool flag18 = !string.IsNullOrEmpty(mapiContact.ProfessionalInfo.Profession);
								if (flag18)
								{
									contactXml = contactXml + "<ProfessionalInfo_Profession>" + SecurityElement.Escape(mapiContact.ProfessionalInfo.Profession) + "</ProfessionalInfo_Profession>";
								}
								bool flag19 = !string.IsNullOrEmpty(mapiContact.ProfessionalInfo.Title);
								if (flag19)
								{
									contactXml = contactXml + "<ProfessionalInfo_Title>" + SecurityElement.Escape(mapiContact.ProfessionalInfo.Title) + "</ProfessionalInfo_Title>";
								}
								bool flag20 = !string.IsNullOrEmpty(mapiContact.ProfessionalInfo.Assistant);
								if (flag20)
								{
									contactXml = contactXml + "<ProfessionalInfo_Assistant>" + SecurityElement.Escape(mapiContact.ProfessionalInfo.Assistant) + "</ProfessionalInfo_Assistant>";
								}
								// Web pages and the spouse name come from PersonalInfo, yet they
								// are tagged PersonalInfo_ alongside the professional fields in
								// the same flat run.
								bool flag21 = !string.IsNullOrEmpty(mapiContact.PersonalInfo.PersonalHomePage);
								if (flag21)
								{
									contactXml = contactXml + "<PersonalInfo_PersonalHomePage>" + SecurityElement.Escape(mapiContact.PersonalInfo.PersonalHomePage) + "</PersonalInfo_PersonalHomePage>";
								}
								bool flag22 = !string.IsNullOrEmpty(mapiContact.PersonalInfo.BusinessHomePage);
								if (flag22)
								{
									contactXml = contactXml + "<PersonalInfo_BusinessHomePage>" + SecurityElement.Escape(mapiContact.PersonalInfo.BusinessHomePage) + "</PersonalInfo_BusinessHomePage>";
								}
								bool flag23 = !string.IsNullOrEmpty(mapiContact.PersonalInfo.SpouseName);
								if (flag23)
								{
									contactXml = contactXml + "<PersonalInfo_Spouse>" + SecurityElement.Escape(mapiContact.PersonalInfo.SpouseName) + "</PersonalInfo_Spouse>";
								}
								// The home, work and other address blocks repeat the same seven
								// fields in the same order: Address, City, Country, CountryCode,
								// PostalCode, PostOfficeBox and State, with StateOrProvince
								// written under the shorter State tag.
								bool flag24 = !string.IsNullOrEmpty(mapiContact.PhysicalAddresses.HomeAddress.Address);
								if (flag24)
								{
									contactXml = contactXml + "<PhysicalAddress_Home_Address>" + SecurityElement.Escape(mapiContact.PhysicalAddresses.HomeAddress.Address) + "</PhysicalAddress_Home_Address>";
								}
								bool flag25 = !string.IsNullOrEmpty(mapiContact.PhysicalAddresses.HomeAddress.City);
								if (flag25)
								{
									contactXml = contactXml + "<PhysicalAddress_Home_City>" + SecurityElement.Escape(mapiContact.PhysicalAddresses.HomeAddress.City) + "</PhysicalAddress_Home_City>";
								}
								bool flag26 = !string.IsNullOrEmpty(mapiContact.PhysicalAddresses.HomeAddress.Country);
								if (flag26)
								{
									contactXml = contactXml + "<PhysicalAddress_Home_Country>" + SecurityElement.Escape(mapiContact.PhysicalAddresses.HomeAddress.Country) + "</PhysicalAddress_Home_Country>";
								}
								bool flag27 = !string.IsNullOrEmpty(mapiContact.PhysicalAddresses.HomeAddress.CountryCode);
								if (flag27)
								{
									contactXml = contactXml + "<PhysicalAddress_Home_CountryCode>" + SecurityElement.Escape(mapiContact.PhysicalAddresses.HomeAddress.CountryCode) + "</PhysicalAddress_Home_CountryCode>";
								}
								bool flag28 = !string.IsNullOrEmpty(mapiContact.PhysicalAddresses.HomeAddress.PostalCode);
								if (flag28)
								{
									contactXml = contactXml + "<PhysicalAddress_Home_PostalCode>" + SecurityElement.Escape(mapiContact.PhysicalAddresses.HomeAddress.PostalCode) + "</PhysicalAddress_Home_PostalCode>";
								}
								bool flag29 = !string.IsNullOrEmpty(mapiContact.PhysicalAddresses.HomeAddress.PostOfficeBox);
								if (flag29)
								{
									contactXml = contactXml + "<PhysicalAddress_Home_PostOfficeBox>" + SecurityElement.Escape(mapiContact.PhysicalAddresses.HomeAddress.PostOfficeBox) + "</PhysicalAddress_Home_PostOfficeBox>";
								}
								bool flag30 = !string.IsNullOrEmpty(mapiContact.PhysicalAddresses.HomeAddress.StateOrProvince);
								if (flag30)
								{
									contactXml = contactXml + "<PhysicalAddress_Home_State>" + SecurityElement.Escape(mapiContact.PhysicalAddresses.HomeAddress.StateOrProvince) + "</PhysicalAddress_Home_State>";
								}
								bool flag31 = !string.IsNullOrEmpty(mapiContact.PhysicalAddresses.HomeAddress.Street);
								if (flag31)
								{
									contactXml = contactXml + "<PhysicalAddress_Home_Street>" + SecurityElement.Escape(mapiContact.PhysicalAddresses.HomeAddress.Street) + "</PhysicalAddress_Home_Street>";
								}
								bool flag32 = !string.IsNullOrEmpty(mapiContact.PhysicalAddresses.WorkAddress.Address);
								if (flag32)
								{
									contactXml = contactXml + "<PhysicalAddress_Work_Address>" + SecurityElement.Escape(mapiContact.PhysicalAddresses.WorkAddress.Address) + "</PhysicalAddress_Work_Address>";
								}
								bool flag33 = !string.IsNullOrEmpty(mapiContact.PhysicalAddresses.WorkAddress.City);
								if (flag33)
								{
									contactXml = contactXml + "<PhysicalAddress_Work_City>" + SecurityElement.Escape(mapiContact.PhysicalAddresses.WorkAddress.City) + "</PhysicalAddress_Work_City>";
								}
								bool flag34 = !string.IsNullOrEmpty(mapiContact.PhysicalAddresses.WorkAddress.Country);
								if (flag34)
								{
									contactXml = contactXml + "<PhysicalAddress_Work_Country>" + SecurityElement.Escape(mapiContact.PhysicalAddresses.WorkAddress.Country) + "</PhysicalAddress_Work_Country>";
								}
								bool flag35 = !string.IsNullOrEmpty(mapiContact.PhysicalAddresses.WorkAddress.CountryCode);
								if (flag35)
								{
									contactXml = contactXml + "<PhysicalAddress_Work_CountryCode>" + SecurityElement.Escape(mapiContact.PhysicalAddresses.WorkAddress.CountryCode) + "</PhysicalAddress_Work_CountryCode>";
								}
								bool flag36 = !string.IsNullOrEmpty(mapiContact.PhysicalAddresses.WorkAddress.PostalCode);
								if (flag36)
								{
									contactXml = contactXml + "<PhysicalAddress_Work_PostalCode>" + SecurityElement.Escape(mapiContact.PhysicalAddresses.WorkAddress.PostalCode) + "</PhysicalAddress_Work_PostalCode>";
								}
								bool flag37 = !string.IsNullOrEmpty(mapiContact.PhysicalAddresses.WorkAddress.PostOfficeBox);
								if (flag37)
								{
									contactXml = contactXml + "<PhysicalAddress_Work_PostOfficeBox>" + SecurityElement.Escape(mapiContact.PhysicalAddresses.WorkAddress.PostOfficeBox) + "</PhysicalAddress_Work_PostOfficeBox>";
								}
								bool flag38 = !string.IsNullOrEmpty(mapiContact.PhysicalAddresses.WorkAddress.StateOrProvince);
								if (flag38)
								{
									contactXml = contactXml + "<PhysicalAddress_Work_State>" + SecurityElement.Escape(mapiContact.PhysicalAddresses.WorkAddress.StateOrProvince) + "</PhysicalAddress_Work_State>";
								}
								bool flag39 = !string.IsNullOrEmpty(mapiContact.PhysicalAddresses.WorkAddress.Street);
								if (flag39)
								{
									contactXml = contactXml + "<PhysicalAddress_Work_Street>" + SecurityElement.Escape(mapiContact.PhysicalAddresses.WorkAddress.Street) + "</PhysicalAddress_Work_Street>";
								}
								bool flag40 = !string.IsNullOrEmpty(mapiContact.PhysicalAddresses.OtherAddress.Address);
								if (flag40)
								{
									contactXml = contactXml + "<PhysicalAddress_Other_Address>" + SecurityElement.Escape(mapiContact.PhysicalAddresses.OtherAddress.Address) + "</PhysicalAddress_Other_Address>";
								}
								bool flag41 = !string.IsNullOrEmpty(mapiContact.PhysicalAddresses.OtherAddress.City);
								if (flag41)
								{
									contactXml = contactXml + "<PhysicalAddress_Other_City>" + SecurityElement.Escape(mapiContact.PhysicalAddresses.OtherAddress.City) + "</PhysicalAddress_Other_City>";
								}
								bool flag42 = !string.IsNullOrEmpty(mapiContact.PhysicalAddresses.OtherAddress.Country);
								if (flag42)
								{
									contactXml = contactXml + "<PhysicalAddress_Other_Country>" + SecurityElement.Escape(mapiContact.PhysicalAddresses.OtherAddress.Country) + "</PhysicalAddress_Other_Country>";
								}
								bool flag43 = !string.IsNullOrEmpty(mapiContact.PhysicalAddresses.OtherAddress.CountryCode);
								if (flag43)
								{
									contactXml = contactXml + "<PhysicalAddress_Other_CountryCode>" + SecurityElement.Escape(mapiContact.PhysicalAddresses.OtherAddress.CountryCode) + "</PhysicalAddress_Other_CountryCode>";
								}
								bool flag44 = !string.IsNullOrEmpty(mapiContact.PhysicalAddresses.OtherAddress.PostalCode);
								if (flag44)
								{
									contactXml = contactXml + "<PhysicalAddress_Other_PostalCode>" + SecurityElement.Escape(mapiContact.PhysicalAddresses.OtherAddress.PostalCode) + "</PhysicalAddress_Other_PostalCode>";
								}
								bool flag45 = !string.IsNullOrEmpty(mapiContact.PhysicalAddresses.OtherAddress.PostOfficeBox);
								if (flag45)
								{
									contactXml = contactXml + "<PhysicalAddress_Other_PostOfficeBox>" + SecurityElement.Escape(mapiContact.PhysicalAddresses.OtherAddress.PostOfficeBox) + "</PhysicalAddress_Other_PostOfficeBox>";
								}
								bool flag46 = !string.IsNullOrEmpty(mapiContact.PhysicalAddresses.OtherAddress.StateOrProvince);
								if (flag46)
								{
									contactXml = contactXml + "<PhysicalAddress_Other_State>" + SecurityElement.Escape(mapiContact.PhysicalAddresses.OtherAddress.StateOrProvince) + "</PhysicalAddress_Other_State>";
								}
								bool flag47 = !string.IsNullOrEmpty(mapiContact.PhysicalAddresses.OtherAddress.Street);
								if (flag47)
								{
									contactXml = contactXml + "<PhysicalAddress_Other_Street>" + SecurityElement.Escape(mapiContact.PhysicalAddresses.OtherAddress.Street) + "</PhysicalAddress_Other_Street>";
								}
								// Up to three e-mail entries follow, each adding a display name
								// element and an address element only when that value is present.
								bool flag48 = !string.IsNullOrEmpty(mapiContact.ElectronicAddresses.Email1.DisplayName);
								if (flag48)
								{
									contactXml = contactXml + "<Email1_DisplayName>" + SecurityElement.Escape(mapiContact.ElectronicAddresses.Email1.DisplayName) + "</Email1_DisplayName>";
								}
								bool flag49 = !string.IsNullOrEmpty(mapiContact.ElectronicAddresses.Email1.EmailAddress);
								if (flag49)
								{
									contactXml = contactXml + "<Email1_Address>" + SecurityElement.Escape(mapiContact.ElectronicAddresses.Email1.EmailAddress) + "</Email1_Address>";
								}
								bool flag50 = !string.IsNullOrEmpty(mapiContact.ElectronicAddresses.Email2.DisplayName);
								if (flag50)
								{
									contactXml = contactXml + "<Email2_DisplayName>" + SecurityElement.Escape(mapiContact.ElectronicAddresses.Email2.DisplayName) + "</Email2_DisplayName>";
								}
								bool flag51 = !string.IsNullOrEmpty(mapiContact.ElectronicAddresses.Email2.EmailAddress);
								if (flag51)
								{
									contactXml = contactXml + "<Email2_Address>" + SecurityElement.Escape(mapiContact.ElectronicAddresses.Email2.EmailAddress) + "</Email2_Address>";
								}
								bool flag52 = !string.IsNullOrEmpty(mapiContact.ElectronicAddresses.Email3.DisplayName);
								if (flag52)
								{
									contactXml = contactXml + "<Email3_DisplayName>" + SecurityElement.Escape(mapiContact.ElectronicAddresses.Email3.DisplayName) + "</Email3_DisplayName>";
								}
								bool flag53 = !string.IsNullOrEmpty(mapiContact.ElectronicAddresses.Email3.EmailAddress);
								if (flag53)
								{
									contactXml = contactXml + "<Email3_Address>" + SecurityElement.Escape(mapiContact.ElectronicAddresses.Email3.EmailAddress) + "</Email3_Address>";
								}
								bool flag54 = !string.IsNullOrEmpty(mapiContact.Telephones.AssistantTelephoneNumber);
								if (flag54)
								{
									contactXml = contactXml + "<Telephone_Assistant>" + SecurityElement.Escape(mapiContact.Telephones.AssistantTelephoneNumber) + "</Telephone_Assistant>";
								}
								bool flag55 = !string.IsNullOrEmpty(mapiContact.Telephones.Business2TelephoneNumber);
								if (flag55)
								{
									contactXml = contactXml + "<Telephone_Business2>" + SecurityElement.Escape(mapiContact.Telephones.Business2TelephoneNumber) + "</Telephone_Business2>";
								}
								bool flag56 = !string.IsNullOrEmpty(mapiContact.Telephones.BusinessTelephoneNumber);
								if (flag56)
								{
									contactXml = contactXml + "<Telephone_Business>" + SecurityElement.Escape(mapiContact.Telephones.BusinessTelephoneNumber) + "</Telephone_Business>";
								}
								bool flag57 = !string.IsNullOrEmpty(mapiContact.Telephones.CallbackTelephoneNumber);
								if (flag57)
								{
									contactXml = contactXml + "<Telephone_Callback>" + SecurityElement.Escape(mapiContact.Telephones.CallbackTelephoneNumber) + "</Telephone_Callback>";
								}
								// Both fax numbers are read from ElectronicAddresses rather than
								// Telephones, but they are written under Telephone_ tags so they
								// sit in the same group as the phone numbers.
								bool flag58 = !string.IsNullOrEmpty(mapiContact.ElectronicAddresses.HomeFax.FaxNumber);
								if (flag58)
								{
									contactXml = contactXml + "<Telephone_HomeFax>" + SecurityElement.Escape(mapiContact.ElectronicAddresses.HomeFax.FaxNumber) + "</Telephone_HomeFax>";
								}
								bool flag59 = !string.IsNullOrEmpty(mapiContact.ElectronicAddresses.BusinessFax.FaxNumber);
								if (flag59)
								{
									contactXml = contactXml + "<Telephone_BusinessFax>" + SecurityElement.Escape(mapiContact.ElectronicAddresses.BusinessFax.FaxNumber) + "</Telephone_BusinessFax>";
								}
								bool flag60 = !string.IsNullOrEmpty(mapiContact.Telephones.CarTelephoneNumber);
								if (flag60)
								{
									contactXml = contactXml + "<Telephone_Car>" + SecurityElement.Escape(mapiContact.Telephones.CarTelephoneNumber) + "</Telephone_Car>";
								}
								bool flag61 = !string.IsNullOrEmpty(mapiContact.Telephones.CompanyMainTelephoneNumber);
								if (flag61)
								{
									contactXml = contactXml + "<Telephone_CompanyMain>" + SecurityElement.Escape(mapiContact.Telephones.CompanyMainTelephoneNumber) + "</Telephone_CompanyMain>";
								}
								bool flag62 = !string.IsNullOrEmpty(mapiContact.Telephones.Home2TelephoneNumber);
								if (flag62)
								{
									contactXml = contactXml + "<Telephone_Home2>" + SecurityElement.Escape(mapiContact.Telephones.Home2TelephoneNumber) + "</Telephone_Home2>";
								}
								bool flag63 = !string.IsNullOrEmpty(mapiContact.Telephones.HomeTelephoneNumber);
								if (flag63)
								{
									contactXml = contactXml + "<Telephone_Home>" + SecurityElement.Escape(mapiContact.Telephones.HomeTelephoneNumber) + "</Telephone_Home>";
								}
								bool flag64 = !string.IsNullOrEmpty(mapiContact.Telephones.IsdnNumber);
								if (flag64)
								{
									contactXml = contactXml + "<Telephone_Isdn>" + SecurityElement.Escape(mapiContact.Telephones.IsdnNumber) + "</Telephone_Isdn>";
								}
								bool flag65 = !string.IsNullOrEmpty(mapiContact.Telephones.MobileTelephoneNumber);
								if (flag65)
								{
									contactXml = contactXml + "<Telephone_Mobile>" + SecurityElement.Escape(mapiContact.Telephones.MobileTelephoneNumber) + "</Telephone_Mobile>";
								}
								bool flag66 = !string.IsNullOrEmpty(mapiContact.Telephones.OtherTelephoneNumber);
								if (flag66)
								{
									contactXml = contactXml + "<Telephone_Other>" + SecurityElement.Escape(mapiContact.Telephones.OtherTelephoneNumber) + "</Telephone_Other>";
								}
								bool flag67 = !string.IsNullOrEmpty(mapiContact.Telephones.PagerTelephoneNumber);
								if (flag67)
								{
									contactXml = contactXml + "<Telephone_Pager>" + SecurityElement.Escape(mapiContact.Telephones.PagerTelephoneNumber) + "</Telephone_Pager>";
								}
								bool flag68 = !string.IsNullOrEmpty(mapiContact.Telephones.PrimaryTelephoneNumber);
								if (flag68)
								{
									contactXml = contactXml + "<Telephone_Primary>" + SecurityElement.Escape(mapiContact.Telephones.PrimaryTelephoneNumber) + "</Telephone_Primary>";
								}
								bool flag69 = !string.IsNullOrEmpty(mapiContact.Telephones.RadioTelephoneNumber);
								if (flag69)
								{
									contactXml = contactXml + "<Telephone_Radio>" + SecurityElement.Escape(mapiContact.Telephones.RadioTelephoneNumber) + "</Telephone_Radio>";
								}
								bool flag70 = !string.IsNullOrEmpty(mapiContact.Telephones.TelexNumber);
								if (flag70)
								{
									contactXml = contactXml + "<Telephone_Telex>" + SecurityElement.Escape(mapiContact.Telephones.TelexNumber) + "</Telephone_Telex>";
								}
								bool flag71 = !string.IsNullOrEmpty(mapiContact.Telephones.TtyTddPhoneNumber);
								if (flag71)
								{
									contactXml = contactXml + "<Telephone_TTYTDD>" + SecurityElement.Escape(mapiContact.Telephones.TtyTddPhoneNumber) + "</Telephone_TTYTDD>";
								}
								// Initials and nickname are written last, after the phone numbers,
								// even though they belong to NameInfo like the display name
								// written first.
								bool flag72 = !string.IsNullOrEmpty(mapiContact.NameInfo.Initials);
								if (flag72)
								{
									contactXml = contactXml + "<NameInfo_Initials>" + SecurityElement.Escape(mapiContact.NameInfo.Initials) + "</NameInfo_Initials>";
								}
								bool flag73 = !string.IsNullOrEmpty(mapiContact.NameInfo.Nickname);
								if (flag73)
								{
									contactXml = contactXml + "<NameInfo_Nickname>" + SecurityElement.Escape(mapiContact.NameInfo.Nickname) + "</NameInfo_Nickname>";
								}
								// tempFolder is joined by plain concatenation, so it must end with
								// a path separator for the file to land inside it. The old file is
								// deleted before the new one is written.
								string path = this.tempFolder + "tempdata.xml";
								bool flag74 = File.Exists(path);
								if (flag74)
								{
									File.Delete(path);
								}
								// Encoding.UTF8 writes a byte-order mark ahead of the text, and
								// append is false, so the file holds only this contact's fields.
								using (StreamWriter streamWriter = new StreamWriter(path, false, Encoding.UTF8))
								{
									streamWriter.Write(contactXml);
									streamWriter.Close();
								}
								string text7 = "";
								// The manifest is assembled by concatenation: File1 points to the
								// field file just written and File2 to the body file. The paths
								// are inserted into the attribute values without escaping.
								string text8 = "<Document><XMLData Path=\"{0}\" />";
								text8 = string.Concat(new string[]
								{
									text8,
									"<File1 Path=\"",
									path,
									"\" />"
								});
								text8 = string.Concat(new string[]
								{
									text8,
									"<File2 Path=\"",
									bodyPath,
									"\" />"
								});
								text8 += "</Document>";
								try
								{
									// The manifest always goes to the same test.mxi in tempFolder,
									// replacing the one made for the previous selection.
									text7 = this.tempFolder + "test.mxi";
									bool flag75 = File.Exists(text7);
									if (flag75)
									{
										File.Delete(text7);
									}
									using (StreamWriter streamWriter2 = new StreamWriter(text7, false, Encoding.UTF8))
									{
										streamWriter2.Write(text8);
										streamWriter2.Close();
									}
								}
								catch
								{
									// Rethrowing hands any write failure to the outer catch, which
									// shows it in a message box and skips the navigation below.
									throw;
								}
								// The browser is pointed at the manifest only once the file is
								// confirmed on disk. new Uri on an absolute local path gives a
								// file URI.
								bool flag76 = text7 != "" && File.Exists(text7);
								if (flag76)
								{
									this.previewBrowser.Url = new Uri(text7);
								}
							}
							else
							{
								// An appointment gets the same two-file layout as a contact: a
								// field file, a manifest, then navigation. Only the fields written
								// differ.
								bool flag77 = message.MessageClass.ToLower().Contains("ipm.appointment");
								if (flag77)
								{
									string text9 = "";
									MapiCalendar mapiCalendar = new MapiCalendar();
									mapiCalendar = (Aspose.Email.Outlook.MapiCalendar)message.ToMapiMessageItem();
									// The start and end values are turned into text with ToString
									// and written without escaping, whereas location and subject
									// go through SecurityElement.Escape.
									string text10 = mapiCalendar.StartDate.ToString();
									bool flag78 = !string.IsNullOrEmpty(text10);
									if (flag78)
									{
										text9 = text9 + "<AppointmentStart>" + text10 + "</AppointmentStart>";
									}
									string text11 = mapiCalendar.EndDate.ToString();
									bool flag79 = !string.IsNullOrEmpty(text11);
									if (flag79)
									{
										text9 = text9 + "<AppointmentEnd>" + text11 + "</AppointmentEnd>";
									}
									// The null test is followed by IsNullOrEmpty, so an empty
									// location adds no element.
									bool flag80 = mapiCalendar.Location != null;
									if (flag80)
									{
										string location = mapiCalendar.Location;
										bool flag81 = !string.IsNullOrEmpty(location);
										if (flag81)
										{
											text9 = text9 + "<AppointmentLocation>" + SecurityElement.Escape(location) + "</AppointmentLocation>";
										}
									}
									// Subject is read through the MapiMessageItemBase cast, and
									// its element is written only when the subject is non-empty.
									bool flag82 = ((MapiMessageItemBase)mapiCalendar).Subject != null;
									if (flag82)
									{
										string subject = ((MapiMessageItemBase)mapiCalendar).Subject;
										bool flag83 = !string.IsNullOrEmpty(subject);
										if (flag83)
										{
											text9 = text9 + "<AppointmentSubject>" + SecurityElement.Escape(subject) + "</AppointmentSubject>";
										}
									}
									// This is the same tempdata.xml path used for contacts, so
									// whichever item type was selected last owns that file's
									// contents.
									string path2 = this.tempFolder + "tempdata.xml";
									bool flag84 = File.Exists(path2);
									if (flag84)
									{
										File.Delete(path2);
									}
									using (StreamWriter streamWriter3 = new StreamWriter(path2, false, Encoding.UTF8))
									{
										streamWriter3.Write(text9);
										streamWriter3.Close();
									}
									string text12 = "";
									// The manifest layout matches the contact branch: File1 is the
									// appointment field file and File2 is the shared body file.
									string text13 = "<Document><XMLData Path=\"{0}\" />";
									text13 = string.Concat(new string[]
									{
										text13,
										"<File1 Path=\"",
										path2,
										"\" />"
									});
									text13 = string.Concat(new string[]
									{
										text13,
										"<File2 Path=\"",
										bodyPath,
										"\" />"
									});
									text13 += "</Document>";
									try
									{
										text12 = this.tempFolder + "test.mxi";
										bool flag85 = File.Exists(text12);
										if (flag85)
										{
											File.Delete(text12);
										}
										using (StreamWriter streamWriter4 = new StreamWriter(text12, false, Encoding.UTF8))
										{
											streamWriter4.Write(text13);
											streamWriter4.Close();
										}
									}
									catch
									{
										// As in the contact branch, a failed manifest write goes
										// to the outer catch and no navigation happens.
										throw;
									}
									bool flag86 = text12 != "" && File.Exists(text12);
									if (flag86)
									{
										this.previewBrowser.Url = new Uri(text12);
									}
								}
								else
								{
									// Because the class is matched with Contains, any class
									// containing "ipm.task" takes this branch, and the converted
									// item must then cast to MapiTask.
									bool flag87 = message.MessageClass.ToLower().Contains("ipm.task");
									if (flag87)
									{
										string text14 = "";
										MapiTask mapiTask = new MapiTask();
										mapiTask = (Aspose.Email.Outlook.MapiTask)message.ToMapiMessageItem();
										// Tasks write a start value, a due value and an escaped
										// subject. The dates are converted with ToString and are
										// not escaped.
										string text15 = mapiTask.StartDate.ToString();
										bool flag88 = !string.IsNullOrEmpty(text15);
										if (flag88)
										{
											text14 = text14 + "<TaskStart>" + text15 + "</TaskStart>";
										}
										string text16 = mapiTask.DueDate.ToString();
										bool flag89 = !string.IsNullOrEmpty(text16);
										if (flag89)
										{
											text14 = text14 + "<TaskDue>" + text16 + "</TaskDue>";
										}
										bool flag90 = ((MapiMessageItemBase)mapiTask).Subject != null;
										if (flag90)
										{
											string subject2 = ((MapiMessageItemBase)mapiTask).Subject;
											bool flag91 = !string.IsNullOrEmpty(subject2);
											if (flag91)
											{
												text14 = text14 + "<TaskSubject>" + SecurityElement.Escape(subject2) + "</TaskSubject>";
											}
										}
										// The field file reuses the same tempdata.xml name and is
										// deleted first, then written as UTF-8 with append off.
										string path3 = this.tempFolder + "tempdata.xml";
										bool flag92 = File.Exists(path3);
										if (flag92)
										{
											File.Delete(path3);
										}
										using (StreamWriter streamWriter5 = new StreamWriter(path3, false, Encoding.UTF8))
										{
											streamWriter5.Write(text14);
											streamWriter5.Close();
										}
										string text17 = "";
										// The task manifest pairs the task field file (File1) with
										// the body file (File2), the same layout as the other two
										// branches.
										string text18 = "<Document><XMLData Path=\"{0}\" />";
										text18 = string.Concat(new string[]
										{
											text18,
											"<File1 Path=\"",
											path3,
											"\" />"
										});
										text18 = string.Concat(new string[]
										{
											text18,
											"<File2 Path=\"",
											bodyPath,
											"\" />"
										});
										text18 += "</Document>";
										try
										{
											text17 = this.tempFolder + "test.mxi";
											bool flag93 = File.Exists(text17);
											if (flag93)
											{
												File.Delete(text17);
											}
											using (StreamWriter streamWriter6 = new StreamWriter(text17, false, Encoding.UTF8))
											{
												streamWriter6.Write(text18);
												streamWriter6.Close();
											}
										}
										catch
										{
											// Write errors are rethrown to the outer catch, which
											// leaves the browser showing whatever it had before.
											throw;
										}
										bool flag94 = text17 != "" && File.Exists(text17);
										if (flag94)
										{
											this.previewBrowser.Url = new Uri(text17);
										}
									}
									else
									{
										// Any other class, such as an ordinary mail item, shows
										// the body file directly: test1.htm for HTML or converted
										// bodies and test1.txt for plain text.
										bool flag95 = bodyPath != "" && File.Exists(bodyPath);
										if (flag95)
										{
											this.previewBrowser.Url = new Uri(bodyPath);
										}
									}
								}
							}
						}
					}
					catch (Exception ex)
					{
						// Only the exception's message is shown. Work already done by this
						// handler, such as the labels and the attachment list, is not undone.
						MessageBox.Show(ex.Message);
					}
				}
			}
		}
	}
}
