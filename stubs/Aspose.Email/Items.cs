// Stand-in for Aspose.Email, a paid library that cannot be used here.
// Contacts, appointments and tasks are filled from the <property> elements of a message
// in the XML file that stands in for a personal store; a contact is saved as a vCard 3.0.

using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Aspose.Email.Outlook
{
    /// <summary>
    /// Only VCard is defined in this stub; in Aspose.Email, ContactSaveFormat also offers Msg.
    /// </summary>
    public enum ContactSaveFormat
    {
        VCard
    }

    public abstract class MapiMessageItemBase
    {
        public string Subject { get; set; }

        public string Body { get; set; }
    }

    public class MapiCalendar : MapiMessageItemBase
    {
        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public string Location { get; set; }
    }

    public class MapiTask : MapiMessageItemBase
    {
        public DateTime StartDate { get; set; }

        public DateTime DueDate { get; set; }
    }

    public class MapiContactNameInfo
    {
        public string DisplayName { get; set; }

        public string GivenName { get; set; }

        public string MiddleName { get; set; }

        public string Surname { get; set; }

        public string Initials { get; set; }

        public string Nickname { get; set; }
    }

    public class MapiContactProfessionalInfo
    {
        public string CompanyName { get; set; }

        public string DepartmentName { get; set; }

        public string ManagerName { get; set; }

        public string OfficeLocation { get; set; }

        public string Profession { get; set; }

        public string Title { get; set; }

        public string Assistant { get; set; }
    }

    public class MapiContactPersonalInfo
    {
        public string PersonalHomePage { get; set; }

        public string BusinessHomePage { get; set; }

        public string SpouseName { get; set; }
    }

    public class MapiContactPhysicalAddress
    {
        public string Address { get; set; }

        public string Street { get; set; }

        public string PostOfficeBox { get; set; }

        public string City { get; set; }

        public string StateOrProvince { get; set; }

        public string PostalCode { get; set; }

        public string Country { get; set; }

        public string CountryCode { get; set; }
    }

    public class MapiContactPhysicalAddresses
    {
        public MapiContactPhysicalAddress HomeAddress { get; } = new MapiContactPhysicalAddress();

        public MapiContactPhysicalAddress WorkAddress { get; } = new MapiContactPhysicalAddress();

        public MapiContactPhysicalAddress OtherAddress { get; } = new MapiContactPhysicalAddress();
    }

    public class MapiContactEmail
    {
        public string DisplayName { get; set; }

        public string EmailAddress { get; set; }
    }

    public class MapiContactFax
    {
        public string FaxNumber { get; set; }
    }

    public class MapiContactElectronicAddresses
    {
        public MapiContactEmail Email1 { get; } = new MapiContactEmail();

        public MapiContactEmail Email2 { get; } = new MapiContactEmail();

        public MapiContactEmail Email3 { get; } = new MapiContactEmail();

        public MapiContactFax HomeFax { get; } = new MapiContactFax();

        public MapiContactFax BusinessFax { get; } = new MapiContactFax();
    }

    public class MapiContactTelephones
    {
        public string AssistantTelephoneNumber { get; set; }

        public string BusinessTelephoneNumber { get; set; }

        public string Business2TelephoneNumber { get; set; }

        public string CallbackTelephoneNumber { get; set; }

        public string CarTelephoneNumber { get; set; }

        public string CompanyMainTelephoneNumber { get; set; }

        public string HomeTelephoneNumber { get; set; }

        public string Home2TelephoneNumber { get; set; }

        public string IsdnNumber { get; set; }

        public string MobileTelephoneNumber { get; set; }

        public string OtherTelephoneNumber { get; set; }

        public string PagerTelephoneNumber { get; set; }

        public string PrimaryTelephoneNumber { get; set; }

        public string RadioTelephoneNumber { get; set; }

        public string TelexNumber { get; set; }

        public string TtyTddPhoneNumber { get; set; }
    }

    public class MapiContact : MapiMessageItemBase
    {
        public MapiContactNameInfo NameInfo { get; } = new MapiContactNameInfo();

        public MapiContactProfessionalInfo ProfessionalInfo { get; } = new MapiContactProfessionalInfo();

        public MapiContactPersonalInfo PersonalInfo { get; } = new MapiContactPersonalInfo();

        public MapiContactPhysicalAddresses PhysicalAddresses { get; } = new MapiContactPhysicalAddresses();

        public MapiContactElectronicAddresses ElectronicAddresses { get; } = new MapiContactElectronicAddresses();

        public MapiContactTelephones Telephones { get; } = new MapiContactTelephones();

        /// <summary>
        /// The format argument is ignored, and a vCard 3.0 text file is always written as UTF-8
        /// without a byte order mark. In Aspose.Email, the format picks the output, and Msg writes
        /// an Outlook message file.
        /// </summary>
        public void Save(string path, ContactSaveFormat format)
        {
            StringBuilder card = new StringBuilder();
            card.Append("BEGIN:VCARD\r\nVERSION:3.0\r\n");
            card.Append("N:" + Join(NameInfo.Surname, NameInfo.GivenName, NameInfo.MiddleName, "", "") + "\r\n");
            card.Append("FN:" + Escape(string.IsNullOrEmpty(NameInfo.DisplayName) ? Subject : NameInfo.DisplayName) + "\r\n");
            AddLine(card, "NICKNAME", NameInfo.Nickname);
            if (!string.IsNullOrEmpty(ProfessionalInfo.CompanyName) || !string.IsNullOrEmpty(ProfessionalInfo.DepartmentName))
            {
                card.Append("ORG:" + Join(ProfessionalInfo.CompanyName, ProfessionalInfo.DepartmentName) + "\r\n");
            }
            AddLine(card, "TITLE", ProfessionalInfo.Title);
            AddLine(card, "EMAIL;TYPE=INTERNET", ElectronicAddresses.Email1.EmailAddress);
            AddLine(card, "EMAIL;TYPE=INTERNET", ElectronicAddresses.Email2.EmailAddress);
            AddLine(card, "EMAIL;TYPE=INTERNET", ElectronicAddresses.Email3.EmailAddress);
            AddLine(card, "TEL;TYPE=WORK,VOICE", Telephones.BusinessTelephoneNumber);
            AddLine(card, "TEL;TYPE=WORK,VOICE", Telephones.Business2TelephoneNumber);
            AddLine(card, "TEL;TYPE=WORK,PREF", Telephones.CompanyMainTelephoneNumber);
            AddLine(card, "TEL;TYPE=HOME,VOICE", Telephones.HomeTelephoneNumber);
            AddLine(card, "TEL;TYPE=HOME,VOICE", Telephones.Home2TelephoneNumber);
            AddLine(card, "TEL;TYPE=CELL", Telephones.MobileTelephoneNumber);
            AddLine(card, "TEL;TYPE=CAR", Telephones.CarTelephoneNumber);
            AddLine(card, "TEL;TYPE=PAGER", Telephones.PagerTelephoneNumber);
            AddLine(card, "TEL;TYPE=ISDN", Telephones.IsdnNumber);
            AddLine(card, "TEL;TYPE=PREF", Telephones.PrimaryTelephoneNumber);
            AddLine(card, "TEL;TYPE=VOICE", Telephones.OtherTelephoneNumber);
            AddLine(card, "TEL;TYPE=VOICE", Telephones.AssistantTelephoneNumber);
            AddLine(card, "TEL;TYPE=VOICE", Telephones.CallbackTelephoneNumber);
            AddLine(card, "TEL;TYPE=VOICE", Telephones.RadioTelephoneNumber);
            AddLine(card, "TEL;TYPE=VOICE", Telephones.TtyTddPhoneNumber);
            AddLine(card, "TEL;TYPE=WORK,FAX", ElectronicAddresses.BusinessFax.FaxNumber);
            AddLine(card, "TEL;TYPE=HOME,FAX", ElectronicAddresses.HomeFax.FaxNumber);
            AddAddress(card, "WORK", PhysicalAddresses.WorkAddress);
            AddAddress(card, "HOME", PhysicalAddresses.HomeAddress);
            AddAddress(card, "POSTAL", PhysicalAddresses.OtherAddress);
            AddLine(card, "URL;TYPE=WORK", PersonalInfo.BusinessHomePage);
            AddLine(card, "URL;TYPE=HOME", PersonalInfo.PersonalHomePage);
            AddLine(card, "NOTE", Body);
            card.Append("END:VCARD\r\n");
            File.WriteAllText(path, card.ToString(), new UTF8Encoding(false));
        }

        private static void AddLine(StringBuilder card, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                card.Append(name + ":" + Escape(value) + "\r\n");
            }
        }

        private static void AddAddress(StringBuilder card, string type, MapiContactPhysicalAddress address)
        {
            string street = string.IsNullOrEmpty(address.Street) ? address.Address : address.Street;
            string[] parts = { address.PostOfficeBox, "", street, address.City, address.StateOrProvince, address.PostalCode, address.Country };
            if (parts.Any(p => !string.IsNullOrEmpty(p)))
            {
                card.Append("ADR;TYPE=" + type + ":" + Join(parts) + "\r\n");
            }
        }

        private static string Join(params string[] parts)
        {
            return string.Join(";", parts.Select(Escape));
        }

        // vCard 3.0 text escaping: backslash, comma, semicolon and line breaks.
        private static string Escape(string value)
        {
            return (value ?? "").Replace("\\", "\\\\").Replace(",", "\\,").Replace(";", "\\;").Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", "\\n");
        }
    }
}
