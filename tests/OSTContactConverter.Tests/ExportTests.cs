using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Aspose.Email.Outlook.Pst;
using MimeKit;
using Xunit;

namespace OSTContactConverter.Tests
{
    public class ExportTests
    {
        /// <summary>
        /// Every export in these tests runs unactivated, so Export expects this box before the one
        /// that ends the conversion.
        /// </summary>
        private const string TrialWarning = "Please Select Detailed Version to Convert all the Items.";
        private const string Completed = "Conversion Completed!";

        [Fact]
        public void ExportWithNoTickedFolderAsksToChooseOne()
        {
            using (UiHost host = new UiHost())
            {
                host.Open(UiHost.Sample);
                host.Click(() => host.Get<ToolStripButton>("toolButton2").PerformClick());
                Assert.Equal("Please choose folder that you want to export.", host.NextBox());
                // The export dialog must not open at all when no folder is ticked.
                Assert.Empty(Application.OpenForms.OfType<ExportOptions>());
            }
        }

        [Fact]
        public void PstExportWritesANewStoreWithTheTickedFolders()
        {
            // Each test writes to its own Guid-named folder, so runs never see each other's files.
            string destination = NewFolder();
            using (UiHost host = new UiHost())
            {
                host.Open(UiHost.Sample);
                host.Click(() => host.Get<Button>("contactButton").PerformClick());
                Assert.Equal(Completed, Export(host, destination, "rbPst"));
            }
            using (PersonalStorage pst = PersonalStorage.FromFile(Path.Combine(destination, "sample.pst")))
            {
                Assert.Equal("sample", pst.RootFolder.DisplayName);
                // The seven predefined folders come first, in the order of StandardIpmFolder, and
                // Drafts and Inbox share IPF.Note. The exported top folder is added after them.
                Assert.Equal(new[] { "Calendar IPF.Appointment", "Contacts IPF.Contact", "Drafts IPF.Note", "Inbox IPF.Note", "Journal IPF.Journal",
                    "Notes IPF.StickyNote", "Tasks IPF.Task", "Top of Information Store IPM.Note" }, pst.RootFolder.GetSubFolders().Select(f => f.DisplayName + " " + f.ContainerClass));
                // Last() relies on the exported top folder being added after the predefined ones.
                // It holds the one ticked folder.
                FolderInfo contacts = pst.RootFolder.GetSubFolders().Last().GetSubFolders().Single();
                // A folder copied from the source keeps its name but takes the item class
                // IPM.Contact, not its IPF folder class.
                Assert.Equal("Contacts IPM.Contact", contacts.DisplayName + " " + contacts.ContainerClass);
                Assert.Equal(new[] { "Jane Roe", "John Doe" }, contacts.GetContents().Select(m => pst.ExtractMessage(m).Subject));
            }
        }

        [Fact]
        public void NativeExportWritesEachContactAsAVCard()
        {
            string destination = NewFolder();
            using (UiHost host = new UiHost())
            {
                host.Open(UiHost.Sample);
                host.Click(() => host.Get<Button>("contactButton").PerformClick());
                Assert.Equal(Completed, Export(host, destination, "rbNative"));
            }
            // Native export mirrors the source folder path under the destination, one file per
            // contact.
            string folder = Path.Combine(destination, "Top of Information Store", "Contacts");
            Assert.Equal(new[] { "Jane Roe.vcf", "John Doe.vcf" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
            string card = File.ReadAllText(Path.Combine(folder, "Jane Roe.vcf"));
            foreach (string line in new[] { "BEGIN:VCARD", "VERSION:3.0", "N:Roe;Jane;;;", "FN:Jane Roe", "ORG:Nordic Trade AS;", "TITLE:Sales Manager",
                "EMAIL;TYPE=INTERNET:jane.roe@example.com", "TEL;TYPE=WORK,VOICE:+47 22 00 00 01", "TEL;TYPE=CELL:+47 900 00 001",
                "ADR;TYPE=WORK:;;Karl Johans gate 1;Oslo;;0154;Norway", "END:VCARD" })
            {
                // Each vCard line must end in CRLF, as the vCard format requires, so the line and
                // its ending are matched together.
                Assert.Contains(line + "\r\n", card);
            }
        }

        [Fact]
        public void EmlExportWritesEachItemAsAMessage()
        {
            string destination = NewFolder();
            using (UiHost host = new UiHost())
            {
                host.Open(UiHost.Sample);
                // Here the mail folders are chosen by their container class rather than by the
                // contact button.
                host.Call("FilterFolderTree", "IPF.Note");
                Assert.Equal(Completed, Export(host, destination, "rbEml"));
            }
            string folder = Path.Combine(destination, "Top of Information Store", "Inbox");
            Assert.Equal(new[] { "Lunch on Friday.eml", "Quarterly report.eml" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
            MimeMessage mail = MimeMessage.Load(Path.Combine(folder, "Quarterly report.eml"));
            Assert.Equal("\"Alice Smith\" <alice@example.com>", mail.From.ToString());
            Assert.Equal("\"Bob Jones\" <bob@example.com>", mail.To.ToString());
            Assert.Equal("\"Carol White\" <carol@example.com>", mail.Cc.ToString());
            Assert.Equal("Quarterly report", mail.Subject);
            // DateTime takes the clock time as written in the Date header and drops its offset.
            // This keeps the check independent of the machine's time zone.
            Assert.Equal(new DateTime(2024, 3, 4, 10, 15, 0), mail.Date.DateTime);
            Assert.Contains("<b>quarterly report</b>", mail.HtmlBody);
            Assert.Equal("report.txt", mail.Attachments.Single().ContentDisposition.FileName);
        }

        [Fact]
        public void EmlExportKeepsMessagesThatShareOrLackASubject()
        {
            string destination = NewFolder();
            using (UiHost host = new UiHost())
            {
                host.Open(UiHost.Details);
                host.Call("FilterFolderTree", "IPF.Note");
                Assert.Equal(Completed, Export(host, destination, "rbEml"));
            }
            string folder = Path.Combine(destination, "Top of Information Store", "Inbox");
            // File names come from the subject. A repeated subject gets a counter, so "Minutes"
            // gives Minutes.eml and then "Minutes (2).eml". An empty subject gives the bare
            // ".eml".
            Assert.Equal(new[] { "Minutes of the first meeting.", "Minutes of the second meeting.", "A note without a subject." },
                new[] { "Minutes.eml", "Minutes (2).eml", ".eml" }.Select(n => MimeMessage.Load(Path.Combine(folder, n)).TextBody.Trim()));
        }

        [Fact]
        public void ExportOfAStoreThatCannotBeReadSaysSoAndLetsTheUserConvertAgain()
        {
            // The sample is copied so that it can be spoilt after it has been opened.
            string source = Path.Combine(NewFolder(), "sample.ost");
            File.Copy(UiHost.Sample, source);
            using (UiHost host = new UiHost())
            {
                host.Open(source);
                host.Click(() => host.Get<Button>("contactButton").PerformClick());
                // The folder tree has already been read, so the failure comes from reopening the
                // store at export. The stub's XDocument.Load then throws an XmlException, whose
                // message is expected back.
                File.WriteAllText(source, "not a store");
                Assert.StartsWith("Data at the root level is invalid", Export(host, NewFolder(), "rbEml"));
            }
        }

        [Fact]
        public void UnactivatedExportConvertsAtMostThirtyItemsAFolder()
        {
            string source = Path.Combine(NewFolder(), "big.ost");
            // There are 35 contacts in one folder, five more than the unactivated limit of 30 the
            // test expects. With no top folder, the files land directly in a Contacts folder under
            // the destination.
            new XElement("store", new XAttribute("name", "Mailbox"),
                new XElement("folder", new XAttribute("name", "Contacts"), new XAttribute("class", "IPF.Contact"),
                    Enumerable.Range(1, 35).Select(i => new XElement("message", new XAttribute("class", "IPM.Contact"), new XAttribute("subject", "Contact " + i))))).Save(source);
            string destination = NewFolder();
            using (UiHost host = new UiHost())
            {
                host.Open(source);
                host.Click(() => host.Get<Button>("contactButton").PerformClick());
                Assert.Equal(Completed, Export(host, destination, "rbNative"));
            }
            Assert.Equal(30, Directory.GetFiles(Path.Combine(destination, "Contacts")).Length);
        }

        [Fact]
        public void OnlyTickedFoldersAreSelectedForExport()
        {
            TreeNode ticked = new TreeNode("Inbox") { Checked = true };
            TreeNode unticked = new TreeNode("Calendar");
            new TreeView().Nodes.AddRange(new[] { ticked, unticked });
            ExportOptions options = new ExportOptions { ListTreeNode = new[] { ticked, unticked }.ToList() };
            Assert.Equal(true, UiHost.Invoke(options, "treenodeselect", "Inbox"));
            Assert.Equal(false, UiHost.Invoke(options, "treenodeselect", "Calendar"));
            // A name that is not in ListTreeNode counts as not ticked.
            Assert.Equal(false, UiHost.Invoke(options, "treenodeselect", "Tasks"));
        }

        [Fact]
        public void CreateFolderGivesNewFoldersTheItemClassOfTheirKind()
        {
            string path = Path.Combine(NewFolder(), "classes.pst");
            ExportOptions options = new ExportOptions();
            using (PersonalStorage pst = PersonalStorage.Create(path, FileFormatVersion.Unicode))
            {
                UiHost.Field(options, "pstFile").SetValue(options, pst);
                // A name holding a separator makes nested folders, and both get the class. A
                // folder named Notes with an empty class becomes IPM.StickyNote, as the assertion
                // below shows.
                UiHost.Invoke(options, "createFolder", "Top" + Path.DirectorySeparatorChar + "Contacts", "IPF.Contact");
                UiHost.Invoke(options, "createFolder", "Notes", "");
                UiHost.Invoke(options, "createFolder", "Meetings", "IPF.Appointment");
                // Each top folder is listed before its subfolders, so Contacts follows Top.
                Assert.Equal(new[] { "Top IPM.Contact", "Contacts IPM.Contact", "Notes IPM.StickyNote", "Meetings IPM.Appointment" },
                    pst.RootFolder.GetSubFolders().SelectMany(f => new[] { f }.Concat(f.GetSubFolders())).Select(f => f.DisplayName + " " + f.ContainerClass));
            }
        }

        [Fact]
        public void GetNextFileNameAvoidsAnExistingStore()
        {
            string destination = NewFolder();
            ExportOptions options = new ExportOptions { DestinationStoreName = "sample" };
            UiHost.Field(options, "destinationPath").SetValue(options, destination);
            string first = (string)UiHost.Invoke(options, "GetNextFileName", "");
            // The expected path is joined with a backslash rather than Path.Combine, so this exact
            // form is expected on every platform.
            Assert.Equal(destination + "\\sample.pst", first);
            // An empty file is enough, since only the existing name has to make GetNextFileName
            // choose another.
            File.WriteAllText(Path.Combine(destination, "sample.pst"), "");
            string next = (string)UiHost.Invoke(options, "GetNextFileName", "");
            Assert.NotEqual(first, next);
            Assert.StartsWith(destination + "\\sample", next);
            Assert.EndsWith(".pst", next);
        }

        private static string NewFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(path);
            return path;
        }

        // Opens the export dialog, picks the destination in its Browse dialog and the format, converts, and closes it;
        // returns the message that ends the conversion, after which Convert can be pressed again.
        private static string Export(UiHost host, string destination, string format)
        {
            host.Click(() => host.Get<ToolStripMenuItem>("menu1SubItem2").PerformClick());
            ExportOptions dialog = host.WaitForForm<ExportOptions>();
            // BeginInvoke, not Invoke: Browse opens a modal folder dialog, and Invoke would wait
            // until it closed, so ChooseFolder could never answer it.
            dialog.BeginInvoke((Action)(() => ((Button)UiHost.Field(dialog, "btnDestinationPath").GetValue(dialog)).PerformClick()));
            host.ChooseFolder(destination);
            // The text box is filled on the dialog's own thread after the folder dialog closes, so
            // it is polled until it shows the chosen path.
            UiHost.WaitUntil(() => (string)dialog.Invoke((Func<string>)(() => ((TextBox)UiHost.Field(dialog, "textBox1").GetValue(dialog)).Text)) == destination, "the destination");
            dialog.Invoke((Action)(() =>
            {
                ((RadioButton)UiHost.Field(dialog, format).GetValue(dialog)).Checked = true;
                ((Button)UiHost.Field(dialog, "doConvert").GetValue(dialog)).PerformClick();
            }));
            Assert.Equal(TrialWarning, host.NextBox());
            string result = host.NextBox();
            // Convert must be enabled again once the run has ended, whatever its result.
            Assert.True((bool)dialog.Invoke((Func<bool>)(() => ((Button)UiHost.Field(dialog, "doConvert").GetValue(dialog)).Enabled)));
            dialog.Invoke((Action)(() => ((Button)UiHost.Field(dialog, "CloseButton").GetValue(dialog)).PerformClick()));
            // Close asks for confirmation even after a finished conversion.
            Assert.Equal("All Progress will be lost. Are you sure to close?", host.NextBox());
            UiHost.WaitUntil(() => !Application.OpenForms.OfType<ExportOptions>().Any(), "the dialog to close");
            return result;
        }
    }
}
