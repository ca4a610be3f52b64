/*
 * Runs an export dialog that reads a source OST store with Aspose.Email and writes the folders the
 * caller selected to a new or existing PST, to EML files, to vCard files for contact items, or to
 * EML files rebuilt with LumiSoft MIME. The caller fills SourceOSTPath, FolderList, ListTreeNode,
 * SoftwareAs and DestinationStoreName before the form is shown. The radio buttons set the format
 * field and Browse sets destinationPath. Convert starts a BackgroundWorker whose DoWork walks
 * FolderList, keeps only folders whose tree node is checked, dispatches on format and reports
 * progress back through Invoke. The PST route shares pstFile and folder between CreatePST, both
 * createFolder overloads and cleanupdlls, which must run in that order.
 */
using Aspose.Email.Outlook;
using Aspose.Email.Outlook.Pst;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using LumiSoft.Net.Mime;

namespace OSTContactConverter
{
    public partial class ExportOptions : Form
    {
        /// <summary>
        /// Holds a FileFormatEnum name as text. DoWork compares it with FileFormatEnum.X.ToString()
        /// for PST, EML, MSG and VCF, so a value matching none of them opens the source and then
        /// writes nothing.
        /// </summary>
        private string format = "";
        /// <summary>
        /// Set only by Browse. Every output path is built as destinationPath + "\" + ..., so while
        /// this is still empty the outputs get a path that starts with a backslash, which Windows
        /// resolves against the root of the current drive.
        /// </summary>
        private string destinationPath = "";
        private Mime mimeMessage;
        Thread workerThread;
        ThreadStart childref;
        /// <summary>
        /// Source storage opened in DoWork from SourceOSTPath. It is wrapped in a using block
        /// there, so it is released as soon as the export loops finish, before the completion
        /// message.
        /// </summary>
        private PersonalStorage ostPst;
        /// <summary>
        /// Target PST, assigned by CreatePST, walked by both createFolder overloads and disposed by
        /// cleanupdlls. CreatePST must have run before either createFolder overload is called,
        /// because both start from pstFile.RootFolder.
        /// </summary>
        private PersonalStorage pstFile;
        /// <summary>
        /// Leaf PST folder set by the one-argument createFolder. The PST branch adds every
        /// extracted message to whatever this points at, so it has to be refreshed for each source
        /// folder before its messages are added.
        /// </summary>
        private FolderInfo folder;
        private string inputFile = "";
        private int counter = 0;
        private string nof = "";
        private string dstPath = "";
        private int fstatus = 0;
        private int messageCount = 0;
        private string converter = "";
        private StreamWriter residual;

        /// <summary>
        /// Nodes consulted by treenodeselect. A folder is exported only if a node here has exactly
        /// the same FullPath as the FolderList entry and that node is checked.
        /// </summary>
        public List<TreeNode> ListTreeNode { get; set; }
        public TreeView treeView { get; set; }

        /// <summary>
        /// Edition flag. Any value other than "DETAILED" caps each folder at 30 messages in all
        /// four format branches and shows a warning when Convert is clicked.
        /// </summary>
        public string SoftwareAs { get; set; }
        /// <summary>
        /// Used twice: as the PST file name under destinationPath in GetNextFileName and, when it
        /// is not empty, as the display name given to the store in CreatePST.
        /// </summary>
        public string DestinationStoreName { get; set; }
        /// <summary>
        /// Checked with File.Exists at the start of DoWork. If the file is missing, DoWork returns
        /// at once without touching the UI or showing any message.
        /// </summary>
        public string SourceOSTPath { get; set; }
        /// <summary>
        /// Folders offered for export. Each entry supplies a FullPath for the tree lookup and a
        /// folderInfo whose EntryId finds the same folder again in the source opened by DoWork.
        /// </summary>
        public List<clsFolderList> FolderList { get; set; }
        public string tempPath { get; set; }
        /// <summary>
        /// Defaults format to MSG, which matches rbNative being the button InitializeComponent
        /// marks checked, so Convert works even if the user never touches the radio buttons.
        /// </summary>
        public ExportOptions()
        {

            InitializeComponent();
            format = FileFormatEnum.MSG.ToString();
            inputFile = "";
        }
        private void vCFVersion_Click(object sender, EventArgs e)
        {
            // Selects the VCF branch of DoWork, which writes rebuilt EML files for ordinary
            // messages rather than vCards.
            format = FileFormatEnum.VCF.ToString();
        }
        /// <summary>
        /// Returns true when a COM type can be resolved for the "Outlook.Application" ProgID, first
        /// without a version and then, as a fallback, with the highest numeric subkey found under
        /// the current user's Software\Microsoft\Office key appended. Any exception leaves
        /// officeType null, which gives false.
        /// </summary>
        private bool IsOfficeInstalled()
        {
            Type officeType = null;
            try
            {
                officeType = Type.GetTypeFromProgID("Outlook.Application", false);
                if (officeType == null)
                {
                    RegistryKey rk = null;
                    try
                    {
                        rk = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Office", false);

                        // A missing Office key returns null here rather than throwing, so the
                        // versioned lookup is simply skipped and the result stays false.
                        if (rk != null)
                        {
                            System.Double maxver = 0;
                            System.Double ver = 0;
                            string[] names = rk.GetSubKeyNames();
                            // TryParse sets ver to 0 when a subkey name is not a number, so names
                            // such as "Common" never raise maxver. Example: subkeys "8.0",
                            // "Common" and "11.0" leave maxver at 11.
                            for (int i = 0; i < names.Length; i++)
                            {
                                System.Double.TryParse(names[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out ver);
                                if (ver > maxver)
                                {
                                    maxver = ver;
                                }
                            }

                            rk.Close();
                            // A maxver of 0 means no numeric subkey was found, so no versioned
                            // ProgID is tried.
                            if (maxver != 0)
                            {
                                // The ".0" removal turns a whole version into a bare number:
                                // maxver 11 gives the ProgID "Outlook.Application.11". The second
                                // argument false makes GetTypeFromProgID return null instead of
                                // throwing when the ProgID is unknown.
                                officeType = Type.GetTypeFromProgID("Outlook.Application." + maxver.ToString().Replace(".0", ""), false);
                            }
                        }
                    }
                    catch
                    {
                        // Closes the key on the failure path, because the Close call inside the
                        // try is skipped when the subkey scan throws.
                        if (rk != null)
                        {
                            rk.Close();
                        }
                    }
                }
            }
            catch
            { }
            if (officeType == null)
            {
                return false;
            }
            return true;

        }
        /// <summary>
        /// Starts a conversion only when a format is set and the button still shows its exact text
        /// from InitializeComponent, mnemonic ampersand and trailing spaces included. Any other
        /// state makes the click close the form.
        /// </summary>
        private void doConvert_Click(object sender, EventArgs e)
        {
            try
            {
                fstatus = 0;
                if (format != "" && doConvert.Text == "&Convert     ")
                {
                    // The warning does not stop the run. A run that is not DETAILED goes on with
                    // the 30-message cap that DoWork applies per folder.
                    if (SoftwareAs != "DETAILED")
                        MessageBox.Show("Please Select Detailed Version to Convert all the Items.");
                    try
                    {
                        // A fresh BackgroundWorker is created per click. Its DoWork runs on a pool
                        // thread, which is why every control update inside DoWork is routed
                        // through Invoke.
                        BackgroundWorker backgroundWorker1 = new BackgroundWorker();
                        backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
                        backgroundWorker1.RunWorkerAsync();
                    }
                    catch (Exception ex)
                    {
                    }
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Only failures raised on the UI thread reach this handler. Errors inside DoWork
                // are handled there.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Linear search of ListTreeNode for the first node whose FullPath equals path. It returns
        /// that node's Checked state and stops at the first match, so a later node with the same
        /// path is never consulted. It returns false when no node matches.
        /// </summary>
        private bool treenodeselect(string path)
        {
            bool ret = false;
            foreach (TreeNode mytreenode in ListTreeNode)
            {
                if (mytreenode.FullPath == path)
                {

                    if (mytreenode.Checked == true)
                    {
                        ret = true;
                        break;
                    }
                    else
                    {
                        ret = false;
                        break;
                    }

                }
            }
            return ret;
        }
        /// <summary>
        /// Opens the source, dispatches on format and, for every selected folder, reads its
        /// contents, extracts each message and writes it out. Along the way it updates the folder
        /// label, the per-message label and the progress bar.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            if (File.Exists(SourceOSTPath))
            {
                try
                {
                    // Disables Convert for the length of the run. Both the completion block and
                    // the outer catch enable it again.
                    if (this.doConvert.InvokeRequired)
                    {
                        this.doConvert.Invoke(new MethodInvoker(delegate
                        {
                            doConvert.Enabled = false;
                        }));
                    }
                    else
                    {
                        this.doConvert.Enabled = false;
                    }
                    // An unreadable or locked source throws here, skips every branch and lands in
                    // the outer catch.
                    ostPst = Aspose.Email.Outlook.Pst.PersonalStorage.FromFile(SourceOSTPath);
                    // when user selects to store as PST, Please deep copy the folders and move accordingly
                    using (ostPst)
                    {
                        // PST branch: copies each selected folder into a PST under
                        // destinationPath, recreating the folder path and its container class.
                        if (format == FileFormatEnum.PST.ToString())
                        {
                            // GetNextFileName builds the name from destinationPath and
                            // DestinationStoreName, not from its argument. CreatePST then assigns
                            // pstFile, which the createFolder calls below depend on.
                            CreatePST(GetNextFileName(inputFile), DestinationStoreName);
                            foreach (clsFolderList item in FolderList)
                            {

                                if (treenodeselect(item.FullPath) == true)
                                {
                                    // Resolves the folder by EntryId in the storage opened here,
                                    // so the contents read below come from ostPst.
                                    FolderInfo folderInfo = ostPst.GetFolderById(item.folderInfo.EntryId);
                                    // The two-argument call creates any missing parts of the path
                                    // with a container class derived from the source. The
                                    // one-argument call then walks the same path, finds every
                                    // part, and sets the folder field that AddMessage writes into.
                                    // If the order were reversed, the folders would be created
                                    // without the mapped class.
                                    createFolder(folderInfo.RetrieveFullPath().ToString(), folderInfo.ContainerClass);
                                    createFolder(folderInfo.RetrieveFullPath().ToString());
                                    try
                                    {
                                        MessageInfoCollection messageInfoCollection = folderInfo.GetContents();
                                        if (this.linkLabel7.InvokeRequired)
                                        {
                                            this.linkLabel7.Invoke(new MethodInvoker(delegate
                                            {
                                                // Maximum is Count + 1, so the highest Value set
                                                // below, which equals Count, stays inside the bar's
                                                // range. Example: 5 messages give Maximum 6 and
                                                // Values 1 through 5.
                                                progressBar2.Maximum = messageInfoCollection.Count + 1;
                                                linkLabel7.Text = "Current working folder is : " + folderInfo.RetrieveFullPath().ToString();
                                            }));
                                        }
                                        else
                                        {
                                            progressBar2.Maximum = messageInfoCollection.Count + 1;
                                            linkLabel7.Text = "Current working folder is : " + folderInfo.RetrieveFullPath().ToString();
                                        }

                                        // An empty folder is still created in the PST. Only the
                                        // message loop is skipped.
                                        if (messageInfoCollection.Count > 0)
                                        {
                                            int i = 0;
                                            // This local shadows the counter field. It serves only
                                            // as the total in the "Read message i of counter"
                                            // text.
                                            int counter = messageInfoCollection.Count;
                                            foreach (MessageInfo messageInfo in messageInfoCollection)
                                            {
                                                i += 1;
                                                // i is incremented before the test, so the 31st
                                                // message triggers the break. At most 30 messages
                                                // per folder are written when SoftwareAs is not
                                                // "DETAILED".
                                                if (SoftwareAs != "DETAILED" && i > 30)
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    try
                                                    {
                                                        // Extracts the full message from the source and
                                                        // appends it to the PST folder that createFolder set
                                                        // most recently.
                                                        MapiMessage message = ostPst.ExtractMessage(messageInfo);
                                                        folder.AddMessage(message);
                                                        // Only the Invoke branch moves the progress bar. The
                                                        // direct branch updates the text alone. A null
                                                        // Subject leaves the previous label text in place.
                                                        if (this.label19.InvokeRequired)
                                                        {
                                                            this.label19.Invoke(new MethodInvoker(delegate
                                                            {
                                                                progressBar2.Value = i;
                                                                if (message.Subject != null)
                                                                {
                                                                    label19.Text = "Read message " + i + " of " + counter + " : " + message.Subject.ToString() + "";
                                                                }

                                                            }));
                                                        }
                                                        else
                                                        {
                                                            if (message.Subject != null)
                                                            {
                                                                label19.Text = "Read message " + i + " of " + counter + " : " + message.Subject.ToString() + "";
                                                            }
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    { MessageBox.Show(ex.Message); }
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    { }
                                }
                            }
                        }
                        else if (format == FileFormatEnum.EML.ToString())
                        {
                            // EML branch: saves every message of each selected folder through
                            // Aspose as an .eml file, whatever its message class.
                            foreach (clsFolderList item in FolderList)
                            {
                                if (treenodeselect(item.FullPath) == true)
                                {
                                    FolderInfo folderInfo = ostPst.GetFolderById(item.folderInfo.EntryId);
                                    // Mirrors the folder's path in the source store under
                                    // destinationPath. CreateDirectory creates every missing level
                                    // and does nothing for levels that already exist.
                                    string newPath = destinationPath + @"\" + folderInfo.RetrieveFullPath().ToString();
                                    Directory.CreateDirectory(newPath);
                                    try
                                    {
                                        MessageInfoCollection messageInfoCollection = folderInfo.GetContents();
                                        if (this.linkLabel7.InvokeRequired)
                                        {
                                            this.linkLabel7.Invoke(new MethodInvoker(delegate
                                            {
                                                progressBar2.Maximum = messageInfoCollection.Count + 1;
                                                linkLabel7.Text = "Current working folder is : " + folderInfo.RetrieveFullPath().ToString();
                                            }));
                                        }
                                        else
                                        {
                                            progressBar2.Maximum = messageInfoCollection.Count + 1;
                                            linkLabel7.Text = "Current working folder is : " + folderInfo.RetrieveFullPath().ToString();
                                        }
                                        if (messageInfoCollection.Count > 0)
                                        {

                                            int i = 0;
                                            int counter = messageInfoCollection.Count;
                                            foreach (MessageInfo messageInfo in messageInfoCollection)
                                            {
                                                i = i + 1;
                                                if (SoftwareAs != "DETAILED" && i > 30)
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    try
                                                    {
                                                        MapiMessage message = ostPst.ExtractMessage(messageInfo);
                                                        // Builds the file name from the subject with
                                                        // backslash, forward slash and colon removed. A null
                                                        // Subject gives the name ".eml". Example: "Re:
                                                        // Q1/Q2" becomes "Re Q1Q2".
                                                        var ppath = (message.Subject ?? "").Replace("\\", "").Replace(@"/", "").Replace(@"/", "").Replace(":", "");
                                                        // On a name clash, the message's index within the
                                                        // folder is appended once. For example, the 4th
                                                        // message becomes "Re Q1Q2 (4).eml". The suffixed
                                                        // name is not checked again.
                                                        if (File.Exists(newPath + @"\" + ppath + ".eml"))
                                                        {
                                                            ppath = ppath + " (" + i + ")";
                                                        }
                                                        // SaveOptions.DefaultEml writes the message in
                                                        // Aspose's standard EML form. A failure here is
                                                        // reported by the catch below and the loop goes on
                                                        // with the next message.
                                                        message.Save(newPath + @"\" + ppath + ".eml", Aspose.Email.Mail.SaveOptions.DefaultEml);
                                                        if (this.label19.InvokeRequired)
                                                        {
                                                            this.label19.Invoke(new MethodInvoker(delegate
                                                            {
                                                                progressBar2.Value = i;
                                                                if (message.Subject != null)
                                                                {
                                                                    label19.Text = "Read message " + i + " of " + counter + " : " + message.Subject.ToString() + "";
                                                                }

                                                            }));
                                                        }
                                                        else
                                                        {
                                                            if (message.Subject != null)
                                                            {
                                                                label19.Text = "Read message " + i + " of " + counter + " : " + message.Subject.ToString() + "";
                                                            }
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    { MessageBox.Show(ex.Message); }
                                                }
                                            }

                                        }
                                    }
                                    catch
                                    { }
                                }
                            }
                        }
                        else if (format == FileFormatEnum.MSG.ToString())
                        {
                            // Chosen by the "OST to Native" button. Only items whose MessageClass
                            // contains "contact" are written, as vCard .vcf files. Other items are
                            // read and counted but produce no file.
                            foreach (clsFolderList item in FolderList)
                            {

                                if (treenodeselect(item.FullPath) == true)
                                {
                                    FolderInfo folderInfo = ostPst.GetFolderById(item.folderInfo.EntryId);
                                    // The folder is mirrored under destinationPath in the same way
                                    // as in the EML branch, so folders without contacts still
                                    // appear as empty directories.
                                    string newPath = destinationPath + @"\" + folderInfo.RetrieveFullPath().ToString();
                                    Directory.CreateDirectory(newPath);
                                    try
                                    {
                                        MessageInfoCollection messageInfoCollection = folderInfo.GetContents();

                                        if (this.linkLabel7.InvokeRequired)
                                        {
                                            this.linkLabel7.Invoke(new MethodInvoker(delegate
                                            {
                                                progressBar2.Maximum = messageInfoCollection.Count + 1;
                                                linkLabel7.Text = "Current working folder is : " + folderInfo.RetrieveFullPath().ToString();
                                            }));
                                        }
                                        else
                                        {
                                            progressBar2.Maximum = messageInfoCollection.Count + 1;
                                            linkLabel7.Text = "Current working folder is : " + folderInfo.RetrieveFullPath().ToString();
                                        }
                                        if (messageInfoCollection.Count > 0)
                                        {

                                            int i = 0;
                                            int counter = messageInfoCollection.Count;
                                            foreach (MessageInfo messageInfo in messageInfoCollection)
                                            {
                                                i = i + 1;
                                                if (SoftwareAs != "DETAILED" && i > 30)
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    try
                                                    {
                                                        MapiMessage message = ostPst.ExtractMessage(messageInfo);
                                                        var ppath = (message.Subject ?? "").Replace("\\", "").Replace(@"/", "").Replace(@"/", "").Replace(":", "");
                                                        // The clash test looks for an existing .vcf before
                                                        // the item's class is known, so numbering works as
                                                        // in the EML branch. Example: a second contact named
                                                        // "Ann" at index 7 becomes "Ann (7).vcf".
                                                        if (File.Exists(newPath + @"\" + ppath + ".vcf"))
                                                        {
                                                            ppath = ppath + " (" + i + ")";
                                                        }
                                                        // MessageClass is lowered before the substring test,
                                                        // so any class containing "contact" in any case
                                                        // qualifies. If ToMapiMessageItem returns something
                                                        // other than a MapiContact, the cast throws and the
                                                        // catch below reports it.
                                                        if (message.MessageClass.ToLower().Contains("contact"))
                                                        {
                                                            var contact = (Aspose.Email.Outlook.MapiContact)message.ToMapiMessageItem();
                                                            contact.Save(newPath + @"\" + ppath + ".vcf", Aspose.Email.Outlook.ContactSaveFormat.VCard);
                                                        }
                                                        if (this.label19.InvokeRequired)
                                                        {
                                                            this.label19.Invoke(new MethodInvoker(delegate
                                                            {
                                                                progressBar2.Value = i;
                                                                if (message.Subject != null)
                                                                {
                                                                    label19.Text = "Read message " + i + " of " + counter + " : " + message.Subject.ToString() + "";
                                                                }

                                                            }));
                                                        }
                                                        else
                                                        {
                                                            if (message.Subject != null)
                                                            {
                                                                label19.Text = "Read message " + i + " of " + counter + " : " + message.Subject.ToString() + "";
                                                            }
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    { MessageBox.Show(ex.Message); }
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    { }
                                }
                            }
                        }
                        else if (format == FileFormatEnum.VCF.ToString())
                        {
                            // VCF branch: writes each ordinary message to the same .eml path
                            // twice. The first write goes through Aspose. The second is rebuilt
                            // with CreateEMLFile from the body, attachments and addresses gathered
                            // below, and replaces the first file when its save succeeds.
                            foreach (clsFolderList item in FolderList)
                            {
                                if (treenodeselect(item.FullPath) == true)
                                {
                                    FolderInfo folderInfo = ostPst.GetFolderById(item.folderInfo.EntryId);
                                    // ToUpperFirstLetterWords removes every backslash and every
                                    // "Inbox" from the folder path, so nested folders collapse
                                    // into a single directory name directly under destinationPath.
                                    string newPath = destinationPath + @"\" + ToUpperFirstLetterWords(folderInfo.RetrieveFullPath().ToString());
                                    Directory.CreateDirectory(newPath);
                                    try
                                    {
                                        MessageInfoCollection messageInfoCollection = folderInfo.GetContents();
                                        if (this.linkLabel7.InvokeRequired)
                                        {
                                            this.linkLabel7.Invoke(new MethodInvoker(delegate
                                            {
                                                progressBar2.Maximum = messageInfoCollection.Count + 1;
                                                linkLabel7.Text = "Current working folder is : " + folderInfo.RetrieveFullPath().ToString();
                                            }));
                                        }
                                        else
                                        {
                                            progressBar2.Maximum = messageInfoCollection.Count + 1;
                                            linkLabel7.Text = "Current working folder is : " + folderInfo.RetrieveFullPath().ToString();
                                        }
                                        if (messageInfoCollection.Count > 0)
                                        {

                                            int i = 0;
                                            int counter = messageInfoCollection.Count;
                                            foreach (MessageInfo messageInfo in messageInfoCollection)
                                            {
                                                i = i + 1;
                                                if (SoftwareAs != "DETAILED" && i > 30)
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    try
                                                    {
                                                        MapiMessage message = ostPst.ExtractMessage(messageInfo);
                                                        // Items whose lowercased MessageClass contains any
                                                        // of these five words are skipped entirely. They
                                                        // only advance the progress display.
                                                        if (!message.MessageClass.ToLower().Contains("appointment")
                                                            && !message.MessageClass.ToLower().Contains("contact")
                                                            && !message.MessageClass.ToLower().Contains("task")
                                                            && !message.MessageClass.ToLower().Contains("sticky")
                                                            && !message.MessageClass.ToLower().Contains("activity"))
                                                        {
                                                            // The name is cleaned and de-duplicated exactly as
                                                            // in the EML branch, and the later rebuild writes to
                                                            // this same path.
                                                            var ppath = (message.Subject ?? "").Replace("\\", "").Replace(@"/", "").Replace(@"/", "").Replace(":", "");
                                                            if (File.Exists(newPath + @"\" + ppath + ".eml"))
                                                            {
                                                                ppath = ppath + " (" + i + ")";
                                                            }
                                                            message.Save(newPath + @"\" + ppath + ".eml", Aspose.Email.Mail.SaveOptions.DefaultEml);


                                                            string tempFolder = Path.GetTempPath();
                                                            string theActualBody = "";
                                                            string bodyType = "";

                                                            // Picks the body for the rebuilt file. An HTML body
                                                            // is used as it is, and a plain-text body as it is.
                                                            // Any other body type is taken from BodyRtf and
                                                            // converted to HTML with MarkupConverter. bodyType
                                                            // tells CreateEMLFile which MIME part to add.
                                                            if (message.BodyType == Aspose.Email.Outlook.BodyContentType.Html)
                                                            {
                                                                tempFolder = tempFolder + @"\temphtml.html";
                                                                bodyType = "text/html";
                                                                theActualBody = message.BodyHtml;
                                                            }
                                                            else if (message.BodyType == Aspose.Email.Outlook.BodyContentType.PlainText)
                                                            {
                                                                bodyType = "text/plain";
                                                                tempFolder = tempFolder + @"\temp.txt";
                                                                theActualBody = message.Body;
                                                            }
                                                            else
                                                            {
                                                                bodyType = "text/html";
                                                                tempFolder = tempFolder + @"\temphtml.html";
                                                                theActualBody = new MarkupConverter.MarkupConverter1().ConvertRtfToHtml(message.BodyRtf);
                                                            }

                                                            string allAttachmentsFiles = "";
                                                            // Each attachment is written to the system temp
                                                            // folder under its own file name; Path.GetFileName
                                                            // removes any directory part. The paths are joined,
                                                            // each followed by "|", which is the form
                                                            // CreateEMLFile splits on. Example: a.pdf and b.txt
                                                            // give "<temp>a.pdf|<temp>b.txt|".
                                                            if (message.Attachments.Count > 0)
                                                            {
                                                                foreach (Aspose.Email.Outlook.MapiAttachment mapiAttachment in message.Attachments)
                                                                {
                                                                    try
                                                                    {
                                                                        string attcahfilepath = Path.GetTempPath() + Path.GetFileName(mapiAttachment.FileName);
                                                                        SaveByteArrayToFile(attcahfilepath, mapiAttachment.BinaryData);
                                                                        allAttachmentsFiles = allAttachmentsFiles + attcahfilepath + "|";
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                            }
                                                            // From becomes "Name<address>" when an address
                                                            // exists, and just the sender name otherwise. This
                                                            // matches the split on "<" in CreateEMLFile.
                                                            string msgFrom = message.SenderName;
                                                            if (message.SenderEmailAddress != "" && message.SenderEmailAddress != null)
                                                            {
                                                                msgFrom = msgFrom + "<" + message.SenderEmailAddress + ">";
                                                            }
                                                            string toAddresses = "";
                                                            string eblast = "";
                                                            string bccAddresses = "";
                                                            foreach (Aspose.Email.Outlook.MapiRecipient recipient in message.Recipients)
                                                            {
                                                                string kk;
                                                                if (recipient.RecipientType == Aspose.Email.Outlook.MapiRecipientType.MAPI_TO)
                                                                {

                                                                    kk = toAddresses;
                                                                    string[] array = new string[5];
                                                                    array[0] = kk;
                                                                    array[1] = recipient.DisplayName;
                                                                    array[2] = "<";
                                                                    array[3] = recipient.EmailAddress;
                                                                    array[4] = ">;";
                                                                    toAddresses = string.Concat(array);
                                                                }
                                                                if (recipient.RecipientType == Aspose.Email.Outlook.MapiRecipientType.MAPI_CC)
                                                                {
                                                                    kk = eblast;
                                                                    string[] array2 = new string[5];
                                                                    array2[0] = kk;
                                                                    array2[1] = recipient.DisplayName;
                                                                    array2[2] = "<";
                                                                    array2[3] = recipient.EmailAddress;
                                                                    array2[4] = ">;";
                                                                    eblast = string.Concat(array2);
                                                                }
                                                                if (recipient.RecipientType == Aspose.Email.Outlook.MapiRecipientType.MAPI_BCC)
                                                                {
                                                                    kk = bccAddresses;
                                                                    string[] array3 = new string[5];
                                                                    array3[0] = kk;
                                                                    array3[1] = recipient.DisplayName;
                                                                    array3[2] = "<";
                                                                    array3[3] = recipient.EmailAddress;
                                                                    array3[4] = ">;";
                                                                    bccAddresses = string.Concat(array3);
                                                                }
                                                            }

                                                            // The delivery time is passed as text and read back
                                                            // in CreateEMLFile with DateTime.Parse, so the
                                                            // conversion uses the current culture in both
                                                            // directions.
                                                            CreateEMLFile(newPath + @"\" + ppath + ".eml", message.Headers.ToString(), theActualBody, bodyType, allAttachmentsFiles, msgFrom, toAddresses, eblast, bccAddresses, message.DeliveryTime.ToString(), message.Subject);
                                                        }
                                                        if (this.label19.InvokeRequired)
                                                        {
                                                            this.label19.Invoke(new MethodInvoker(delegate
                                                            {
                                                                progressBar2.Value = i;
                                                                if (message.Subject != null)
                                                                {
                                                                    label19.Text = "Read message " + i + " of " + counter + " : " + message.Subject.ToString() + "";
                                                                }
                                                            }));
                                                        }
                                                        else
                                                        {
                                                            if (message.Subject != null)
                                                            {
                                                                label19.Text = "Read message " + i + " of " + counter + " : " + message.Subject.ToString() + "";
                                                            }
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    { MessageBox.Show(ex.Message); }
                                                }
                                            }

                                        }
                                    }
                                    catch
                                    { }
                                }
                            }
                        }

                    }

                    // Completion block: runs after every format branch. It resets the progress
                    // display, shows the completion message, and then cleanupdlls disposes
                    // pstFile.
                    if (this.doConvert.InvokeRequired)
                    {
                        this.doConvert.Invoke(new MethodInvoker(delegate
                        {
                            doConvert.Enabled = true;
                            progressBar2.Value = 0;
                            label19.Text = "";
                            linkLabel7.Text = "";
                            MessageBox.Show("Conversion Completed!", "Good News");
                        }));
                    }
                    else
                    {
                        this.doConvert.Enabled = true;
                        progressBar2.Value = 0;
                        label19.Text = "";
                        linkLabel7.Text = "";
                        MessageBox.Show("Conversion Completed!", "Good News");
                    }
                    // Called for all formats. When no PST was created, pstFile is null and
                    // cleanupdlls absorbs the resulting exception.
                    cleanupdlls();
                }
                catch (Exception ex)
                {
                    // Failure path for exceptions that escape the loops, such as those from
                    // FromFile or CreatePST. It disposes the PST, enables Convert again and shows
                    // the message. The per-message and per-folder catches keep most errors from
                    // reaching here.
                    cleanupdlls();
                    this.doConvert.Invoke(new MethodInvoker(delegate
                    {
                        doConvert.Enabled = true;
                        MessageBox.Show(ex.Message);
                    }));
                }
            }
        }
        /// <summary>
        /// Removes every backslash, then every case-sensitive "Inbox". Example:
        /// "Inbox\Projects\Old" becomes "InboxProjectsOld" and then "ProjectsOld". A path of just
        /// "Inbox" becomes empty, so the caller's directory is destinationPath followed by a
        /// trailing backslash.
        /// </summary>
        private string ToUpperFirstLetterWords(string inputString)
        {
            inputString = inputString.Replace(@"\", "");
            return inputString.Replace("Inbox", string.Empty);
        }
        /// <summary>
        /// FileMode.Create truncates an existing file of the same name. The method returns true
        /// after writing all the bytes. On any exception, including a null array, it writes the
        /// exception to the console and returns false.
        /// </summary>
        private bool SaveByteArrayToFile(string url, byte[] bytes)
        {
            try
            {
                using (FileStream fileStream = new FileStream(url, FileMode.Create, FileAccess.Write))
                {
                    fileStream.Write(bytes, 0, bytes.Length);
                    fileStream.Close();
                }
                return true;
            }
            catch (Exception exc)
            {
                Console.WriteLine("ERROR: Exception caught in process: {0}", exc.ToString());
            }
            return false;
        }
        /// <summary>
        /// Walks path in the target PST from its root, one separator-delimited part at a time. It
        /// descends into a child whose DisplayName matches and adds a child when none does. The
        /// leaf ends up in the folder field, and its full path is returned. When several children
        /// share a name, the last one enumerated wins.
        /// </summary>
        private string createFolder(string path)
        {
            try
            {
                string[] pathparts = path.Split(Path.DirectorySeparatorChar);
                FolderInfo subfolder = pstFile.RootFolder;
                foreach (string pathpart in pathparts)
                {

                    if (pstFile != null)
                    {
                        // A failure at one part leaves subfolder where it was, so the walk
                        // continues from the last folder it reached.
                        try
                        {
                            var subfolders = subfolder.EnumerateFolders();
                            bool blnFound = false;
                            foreach (var foldername in subfolders)
                            {
                                if (foldername.DisplayName == pathpart)
                                {
                                    blnFound = true;
                                    subfolder = foldername;
                                }

                            }
                            if (!blnFound)
                            {
                                subfolder = subfolder.AddSubFolder(pathpart);
                            }
                        }
                        catch
                        { }
                    }
                }
                folder = subfolder;
            }

            catch
            { }
            return folder.RetrieveFullPath();
        }
        /// <summary>
        /// Creates a new Unicode PST at filePath, or opens the file already there. With a non-empty
        /// filename it renames the store and adds the standard folders.
        /// </summary>
        private void CreatePST(string filePath, string filename)
        {
            if (!File.Exists(filePath))
            {
                pstFile = Aspose.Email.Outlook.Pst.PersonalStorage.Create(filePath, FileFormatVersion.Unicode);
            }
            else
            {
                pstFile = Aspose.Email.Outlook.Pst.PersonalStorage.FromFile(filePath, true);
            }
            // With an empty name, the store keeps its display name and no standard folders are
            // created, so createFolder must add every level itself.
            if (filename != "")
            {
                pstFile.Store.ChangeDisplayName(filename);
                // All seven folder calls share one try, so the first that throws skips the rest,
                // and nothing is reported.
                try
                {
                    pstFile.CreatePredefinedFolder("Calendar", StandardIpmFolder.Appointment);
                    pstFile.CreatePredefinedFolder("Contacts", StandardIpmFolder.Contacts);
                    pstFile.CreatePredefinedFolder("Drafts", StandardIpmFolder.Drafts);
                    pstFile.CreatePredefinedFolder("Inbox", StandardIpmFolder.Inbox);
                    pstFile.CreatePredefinedFolder("Journal", StandardIpmFolder.Journal);
                    pstFile.CreatePredefinedFolder("Notes", StandardIpmFolder.Notes);
                    pstFile.CreatePredefinedFolder("Tasks", StandardIpmFolder.Tasks);
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Disposes pstFile and swallows any failure, including a null field. This lets both the
        /// completion path and the failure path call it whether or not a PST was made.
        /// </summary>
        private void cleanupdlls()
        {
            try
            {
                pstFile.Dispose();
            }
            catch
            { }
        }
        /// <summary>
        /// Maps source container classes before walking the path. Appointment variants become
        /// IPM.Appointment, contact variants IPM.Contact, journal and activity IPM.Activity,
        /// IPF.Note and the homepage sticky class IPM.StickyNote, and task variants IPM.Task. Any
        /// other class passes through unchanged. Missing parts are then added with that class.
        /// </summary>
        private string createFolder(string path, string containerClass)
        {
            string[] pathparts = path.Split(Path.DirectorySeparatorChar);
            if (containerClass == "IPF.Appointment" || containerClass == "IPF.Appointment.O365Exchange")
            {
                containerClass = "IPM.Appointment";
            }
            else if (containerClass == "IPF.Contact" || containerClass == "IPF.Contact.MOC.QuickContacts")
            {
                containerClass = "IPM.Contact";
            }
            else if (containerClass == "IPF.Journal" || containerClass == "activity")
            {
                containerClass = "IPM.Activity";
            }
            else if (containerClass == "IPF.Note" || containerClass == "IPF.StickyNote.OutlookHomepage")
            {
                containerClass = "IPM.StickyNote";
            }
            else if (containerClass == "IPF.Task" || containerClass == "task")
            {
                containerClass = "IPM.Task";
            }
            FolderInfo subfolder = pstFile.RootFolder;
            foreach (string pathpart in pathparts)
            {

                if (pstFile != null)
                {
                    try
                    {
                        var subfolders = subfolder.EnumerateFolders();
                        bool blnFound = false;
                        foreach (var foldername in subfolders)
                        {
                            if (foldername.DisplayName == pathpart)
                            {
                                blnFound = true;
                                subfolder = foldername;
                            }

                        }
                        if (!blnFound)
                        {
                            // When the source supplied no class, the first missing part picks one
                            // from its name, with IPM.Note as the default. Because containerClass
                            // is then non-empty, every deeper missing part reuses that class.
                            // Example: "Calendar\Team" with an empty class creates both with
                            // IPM.Appointment if Calendar is missing.
                            if (containerClass == "")
                            {
                                if (pathpart == "Notes")
                                {
                                    containerClass = "IPM.StickyNote";
                                }
                                else if (pathpart == "Journal")
                                {
                                    containerClass = "IPM.Activity";
                                }
                                else if (pathpart == "Inbox")
                                {
                                    containerClass = "IPM.Note";
                                }
                                else if (pathpart == "Contacts")
                                {
                                    containerClass = "IPM.Contact";
                                }
                                else if (pathpart == "Calendar")
                                {
                                    containerClass = "IPM.Appointment";
                                }
                                else if (pathpart == "Tasks")
                                {
                                    containerClass = "IPM.Task";
                                }
                                else
                                {
                                    containerClass = "IPM.Note";
                                }
                            }
                            // Existing folders keep the class they already have. Only newly added
                            // parts receive containerClass.
                            subfolder = subfolder.AddSubFolder(pathpart, containerClass);
                        }
                    }
                    catch
                    { }
                }

            }
            // Returns the root folder's path, not the leaf's. The only caller, in DoWork, discards
            // it.
            return pstFile.RootFolder.RetrieveFullPath();
        }


        /// <summary>
        /// Builds a multipart/mixed LumiSoft MIME message from the pieces gathered in DoWork and
        /// writes it to emlPath. Addresses arrive as "Name&lt;email&gt;;" strings. Each stage has
        /// its own catch, so a failure drops only that piece and the rest is still written. A
        /// failure while saving is swallowed too, and emlPath is returned either way.
        /// </summary>
        private string CreateEMLFile(String emlPath, String header, string emlBody, String bodyType, string emlAttachment, String emlFrom, String emlTo, String emlCC, String emlBcc, string emlDateTime, string emlSubject)
        {
            String attachmentFileName = "";
            try
            {
                Mime mimeMessage = new Mime();

                //Get a MainEntity object in order to update its headers
                MimeEntity me = mimeMessage.MainEntity;

                //To Address Parse
                me.To = new AddressList();
                emlTo.Trim();
                if (emlTo != "")
                {
                    try
                    {
                        string[] spliteTo = Regex.Split(emlTo, ";");
                        foreach (string st in spliteTo)
                        {
                            if (st != "")
                            {
                                string[] newStr7 = Regex.Split(st, "<");
                                int arrayCount = 0;
                                string toAdd = "";
                                string toEmail = "";
                                arrayCount = newStr7.Length;
                                if (arrayCount == 1)
                                {
                                    me.To.Add(new MailboxAddress(st));
                                }
                                else
                                {
                                    if (arrayCount > 1)
                                    {
                                        toAdd = newStr7[0];
                                        toEmail = newStr7[1];
                                        toEmail = toEmail.Replace(">", "");
                                    }
                                    // When the name and the address are the same string, only one
                                    // argument is passed, so the address is not repeated as a
                                    // display name.
                                    if (toAdd == toEmail)
                                    {
                                        me.To.Add(new MailboxAddress(toAdd));
                                    }
                                    else
                                    {
                                        me.To.Add(new MailboxAddress(toAdd, toEmail));
                                    }
                                }
                            }
                        }

                    }
                    catch
                    {
                    }
                }


                //From Address Parse
                if (emlFrom != "")
                {
                    try
                    {
                        me.From = new AddressList();
                        emlFrom.Trim();
                        // From is split on "; " with a space, unlike the other lists. The single
                        // "Name<addr>" built in DoWork contains no separator, so it forms one
                        // entry.
                        string[] spliteFrom = Regex.Split(emlFrom, "; ");
                        foreach (string st in spliteFrom)
                        {
                            if (st != "")
                            {
                                string[] newStr7 = Regex.Split(st, "<");
                                int arrayCount = 0;
                                arrayCount = newStr7.Length;
                                if (arrayCount == 1)
                                {
                                    me.From.Add(new MailboxAddress(st));
                                }
                                else
                                {
                                    string emlFM = "";
                                    string emlAdd = "";
                                    if (arrayCount > 1)
                                    {
                                        emlFM = newStr7[0];
                                        emlAdd = newStr7[1];
                                        string bbd = emlAdd.Replace(">", "");
                                        emlAdd = bbd;
                                    }
                                    if (emlFM == emlAdd)
                                    {
                                        me.From.Add(new MailboxAddress(emlFM));
                                    }
                                    else
                                    {
                                        me.From.Add(new MailboxAddress(emlFM, emlAdd));
                                    }
                                }
                            }
                        }

                    }
                    catch
                    {

                    }
                }

                //CC Address Parse
                if (emlCC != "")
                {
                    try
                    {
                        // Cc, like Bcc below, gets its own AddressList only when its input is
                        // non-empty, and each "Name<email>" entry is split on "<" as in the To
                        // list.
                        me.Cc = new AddressList();
                        emlCC.Trim();
                        string[] spliteCc = Regex.Split(emlCC, ";");
                        foreach (string st in spliteCc)
                        {
                            if (st != "")
                            {
                                string[] newStr7 = Regex.Split(st, "<");
                                int arrayCount = 0;
                                arrayCount = newStr7.Length;
                                if (arrayCount == 1)
                                {
                                    me.From.Add(new MailboxAddress(st));
                                }
                                else
                                {
                                    string emlFM = "";
                                    string emlAdd = "";
                                    if (arrayCount > 1)
                                    {
                                        emlFM = newStr7[0];
                                        emlAdd = newStr7[1];
                                        string bbd = emlAdd.Replace(">", "");
                                        emlAdd = bbd;
                                    }
                                    if (emlFM == emlAdd)
                                    {
                                        me.Cc.Add(new MailboxAddress(emlFM));
                                    }
                                    else
                                    {
                                        me.Cc.Add(new MailboxAddress(emlFM, emlAdd));
                                    }
                                }
                            }
                        }

                    }
                    catch
                    {

                    }
                }


                //Bcc Address Parse
                if (emlBcc != "")
                {
                    try
                    {
                        // Bcc entries are parsed the same way as To and Cc. The list is created
                        // only when DoWork collected at least one blind-copy recipient.
                        me.Bcc = new AddressList();
                        emlBcc.Trim();
                        string[] spliteBcc = Regex.Split(emlBcc, ";");
                        foreach (string st in spliteBcc)
                        {
                            if (st != "")
                            {
                                string[] newStr7 = Regex.Split(st, "<");
                                int arrayCount = 0;
                                arrayCount = newStr7.Length;
                                if (arrayCount == 1)
                                {
                                    me.From.Add(new MailboxAddress(st));
                                }
                                else
                                {
                                    string emlFM = "";
                                    string emlAdd = "";
                                    if (arrayCount > 1)
                                    {
                                        emlFM = newStr7[0];
                                        emlAdd = newStr7[1];
                                        string bbd = emlAdd.Replace(">", "");
                                        emlAdd = bbd;
                                    }
                                    if (emlFM == emlAdd)
                                    {
                                        me.Bcc.Add(new MailboxAddress(emlFM));
                                    }
                                    else
                                    {
                                        me.Bcc.Add(new MailboxAddress(emlFM, emlAdd));
                                    }
                                }
                            }
                        }

                    }
                    catch
                    {

                    }
                }

                //Recieve Email date and time
                if (emlDateTime != null && emlDateTime != "")
                {
                    try
                    {
                        // Apply Message date time with the emails Delivery Date time
                        me.Date = DateTime.Parse(emlDateTime);
                    }
                    catch
                    {

                    }
                }
                //Topic header 
                if (emlSubject != null)
                {
                    me.Subject = emlSubject;
                }

                try
                {
                    //Set Content Type of MainEntity to Multipart_mixed instead of default constant
                    me.ContentType = MediaType_enum.Multipart_mixed;

                    if (emlAttachment != "")
                    {
                        // The bar is escaped because Regex.Split would otherwise read it as an
                        // alternation of two empty patterns. Each non-empty path becomes a base64
                        // application/octet-stream attachment, named by its file name and filled
                        // from the temp file.
                        string[] spliteAttach = Regex.Split(emlAttachment, @"\|");
                        foreach (string st in spliteAttach)
                        {
                            if (st != "")
                            {
                                attachmentFileName = Path.GetFileName(st);
                                MimeEntity me1 = me.ChildEntities.Add();
                                me1.ContentType = MediaType_enum.Application_octet_stream;
                                me1.ContentDisposition = ContentDisposition_enum.Attachment;
                                me1.ContentTransferEncoding = ContentTransferEncoding_enum.Base64;
                                me1.ContentDisposition_FileName = attachmentFileName;
                                me1.DataFromFile(st);
                            }
                        }
                    }
                }
                catch
                { }

                try
                {
                    //Add child Entity for MainEntity
                    MimeEntity htmlChildEntity = me.ChildEntities.Add();
                    // The body part is text/plain or text/html, inline and quoted-printable. Any
                    // other bodyType leaves the child part added above with nothing set here.
                    if (bodyType == "text/plain")
                    {
                        //Set Content type with Text_plain instead of default constant 
                        htmlChildEntity.ContentType = MediaType_enum.Text_plain;
                        htmlChildEntity.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                        htmlChildEntity.ContentDisposition = ContentDisposition_enum.Inline;

                        //Set the text body data
                        htmlChildEntity.DataText = emlBody;
                    }
                    else if (bodyType == "text/html")
                    {
                        //Set Content type with Text_html instead of default constant
                        htmlChildEntity.ContentType = MediaType_enum.Text_html;
                        htmlChildEntity.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                        htmlChildEntity.ContentDisposition = ContentDisposition_enum.Inline;

                        //Set the text body data
                        htmlChildEntity.DataText = emlBody;
                    }
                }
                catch
                {


                }
                //save mime message to eml file
                mimeMessage.ToFile(emlPath);
            }
            catch
            {
            }
            return emlPath;
        }
        /// <summary>
        /// Reads the file one character at a time through a UTF-8 reader that also honours a byte
        /// order mark. It drops NUL characters and returns the remaining text.
        /// </summary>
        private static string myDataFunction(string filePath)
        {

            string theActualBody = "";
            StreamReader rFile;
            char nextChar;
            int i = 0;
            rFile = new StreamReader(filePath, System.Text.Encoding.UTF8, true);
            do
            {
                nextChar = (char)rFile.Read();
                if (Convert.ToInt32(nextChar) != 0)
                    theActualBody = theActualBody + nextChar;
                i++;
            } while (!rFile.EndOfStream);
            rFile.Close();
            rFile.Dispose();

            return theActualBody;
        }

        /// <summary>
        /// Turns line feeds into &lt;br /&gt; and strips NUL and carriage-return characters. It
        /// then rewrites a fixed set of "&gt;"-prefixed escape sequences, allowing whitespace after
        /// "&gt;", into HTML numeric character references, and removes font and colour tokens.
        /// </summary>
        private static string ConvertRTFToHTML(string str)
        {
            string newString = str.Replace("\n", "<br />");
            newString = newString.Replace("\0", "");
            newString = newString.Replace("\r", "");

            // Override '>hh;' with the html encoding '&#xx;'
            newString = Regex.Replace(newString, @">\s*hh;", @"&#", RegexOptions.IgnoreCase);
            newString = Regex.Replace(newString, @">\s*'e9;", @"&#233;", RegexOptions.IgnoreCase);
            newString = Regex.Replace(newString, @">\s*h8[d];", @"&#141;", RegexOptions.IgnoreCase);
            newString = Regex.Replace(newString, @">\s*h9d;", "", RegexOptions.IgnoreCase);
            newString = Regex.Replace(newString, @">\s*'93;", @"&#147;", RegexOptions.IgnoreCase);
            newString = Regex.Replace(newString, @">\s*'94;", @"&#148;", RegexOptions.IgnoreCase);
            newString = Regex.Replace(newString, @">\s*'92;", @"&#146;", RegexOptions.IgnoreCase);
            newString = Regex.Replace(newString, @">\s*'97;", @"&#151;", RegexOptions.IgnoreCase);
            newString = Regex.Replace(newString, @">\s*'96;", @"&#150;", RegexOptions.IgnoreCase);

            newString = Regex.Replace(newString, @">\s*'91;", @"&#145;", RegexOptions.IgnoreCase);
            newString = Regex.Replace(newString, @">\s*';", ";", RegexOptions.IgnoreCase);
            newString = Regex.Replace(newString, @">';'l;'l;'", @"</li><li>", RegexOptions.IgnoreCase);
            newString = Regex.Replace(newString, @"';'l;'l;'", ";li&gt;", RegexOptions.IgnoreCase);

            // Replace all the RTF markup
            string RTF_FONTNUMBER = "\\f0";
            string RTF_FONTCOLOR = "\\cf0";
            for (int counter = 0; counter < newString.Length; counter++)
            {
                newString = newString.Replace(RTF_FONTNUMBER, "");
                newString = newString.Replace(RTF_FONTCOLOR, "");
                RTF_FONTNUMBER = RTF_FONTNUMBER + counter;
                RTF_FONTCOLOR = RTF_FONTCOLOR + counter;
            }

            return newString;
        }

        private string QuotedPrint(string str)
        {
            // Deletes every character outside the 0x00–0x7F range rather than encoding it.
            // Example: "café" becomes "caf".
            string quoted = Regex.Replace(str, @"[^\x00-\x7F]", "" , RegexOptions.Compiled);
            return quoted;
        }

        private string Base64Convert(string base64EncodedData)
        {
            // Invalid base64 text throws FormatException to the caller. Valid input is decoded and
            // read back as UTF-8.
            var base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
            return Encoding.UTF8.GetString(base64EncodedBytes);
        }
        /// <summary>
        /// Returns "" for null. Any other value must be an object[] with at least one element, and
        /// that element's ToString result is returned. Other inputs throw InvalidCastException or
        /// IndexOutOfRangeException.
        /// </summary>
        private static string Nz(object value)
        {
            if (value == null)
            {
                return "";
            }
            else
            {
                value.GetType();
                object[] cols = (object[])value;
                return cols[0].ToString();
            }
        }

        /// <summary>
        /// Depth-first, pre-order search. A node is checked before its children, and its children
        /// before later siblings. The first node whose FullPath matches is returned, or null when
        /// nothing matches.
        /// </summary>
        private TreeNode FindByFullPath(TreeNodeCollection col, string strfullPath)
        {
            TreeNode tmpNode = null;
            foreach (TreeNode node in col)
            {
                if (node.FullPath == strfullPath)
                {
                    return node;
                }
                else if (node.Nodes.Count > 0)
                {
                    // A match found in a subtree is returned at once through tmpNode. A miss
                    // leaves tmpNode null, and the search continues with the next sibling.
                    tmpNode = FindByFullPath(node.Nodes, strfullPath);
                }
                if (tmpNode != null)
                {
                    return tmpNode;
                }
            }
            return null;
        }

        private void btnDestinationPath_Click(object sender, EventArgs e)
        {
            // Only an OK result changes destinationPath, and Cancel keeps the previous value. The
            // text box only mirrors the path because it is disabled, so Browse is the only way to
            // set it.
            FolderBrowserDialog fdbdlg = new FolderBrowserDialog();
            DialogResult result = fdbdlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                destinationPath = fdbdlg.SelectedPath;
                textBox1.Text = destinationPath;
            }
        }

        /// <summary>
        /// Returns destinationPath\DestinationStoreName.pst. If that file exists, it returns the
        /// same name with the current local time appended, taken from DateTime.Now.ToString() with
        /// ":" and "/" removed. The exact suffix follows the current culture's date format, and
        /// characters such as spaces stay in the name.
        /// </summary>
        private string GetNextFileName(string filename)
        {
            string path = destinationPath + @"\" + DestinationStoreName + ".pst";
            if (File.Exists(path))
            {
                String dateTime;
                DateTime localDate = DateTime.Now;
                dateTime = localDate.ToString();
                dateTime = dateTime.Replace(":", "");
                dateTime = dateTime.Replace("/", "");
                path = destinationPath + @"\" + DestinationStoreName + dateTime + ".pst";
                return path;
            }
            else
            {
                return path;
            }
        }

        #region To select the conversion format
        /// <summary>
        /// Selects the PST branch. None of these handlers tests Checked, so each one runs whenever
        /// its button becomes checked or cleared.
        /// </summary>
        private void rbPst_CheckedChanged(object sender, EventArgs e)
        {
            format = FileFormatEnum.PST.ToString();
        }

        /// <summary>
        /// Sets EML exactly as rbEml_CheckedChanged does.
        /// </summary>
        private void eMLVersion_CheckedChanged(object sender, EventArgs e)
        {
            format = FileFormatEnum.EML.ToString();
        }

        /// <summary>
        /// Sets MSG exactly as rbNative_CheckedChanged does, which leads DoWork to the vCard
        /// branch.
        /// </summary>
        private void mSGVersion_CheckedChanged(object sender, EventArgs e)
        {
            format = FileFormatEnum.MSG.ToString();
        }

        private void rbEml_CheckedChanged(object sender, EventArgs e)
        {
            format = FileFormatEnum.EML.ToString();
        }

        private void rbNative_CheckedChanged(object sender, EventArgs e)
        {
            format = FileFormatEnum.MSG.ToString();
        }
        #endregion
        /// <summary>
        /// Asks for confirmation, and only Yes goes further. The thread check sits in a try with an
        /// empty catch, so the form closes whatever that check throws.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("All Progress will be lost. Are you sure to close?", "Confirm", MessageBoxButtons.YesNo);
            if (dr == System.Windows.Forms.DialogResult.Yes)
            {
                fstatus = 1;
                try
                {
                    if (workerThread.ThreadState.ToString() == ThreadState.Running.ToString() && workerThread != null)
                    {
                        workerThread.Suspend();
                        childref = null;
                    }
                }
                catch { }
                this.Close();
            }
        }
        /// <summary>
        /// Runs on every close, including those started by CloseButton and by the else branch of
        /// doConvert_Click. It never sets e.Cancel, so closing always goes ahead.
        /// </summary>
        private void AddNewItem_FormClosing(Object sender, FormClosingEventArgs e)
        {
            try
            {
                if (workerThread.ThreadState.ToString() == ThreadState.Running.ToString() && workerThread != null)
                {
                    workerThread.Suspend();
                    childref = null;
                }
            }
            catch { }
        }
        /// <summary>
        /// Wired to Load by InitializeComponent. It does nothing, so all setup happens in the
        /// constructor and the caller's properties.
        /// </summary>
        private void ExportOptions_Load(object sender, EventArgs e)
        {
        }
    }
}
