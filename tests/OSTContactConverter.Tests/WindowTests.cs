using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using BrightIdeasSoftware;
using Xunit;

namespace OSTContactConverter.Tests
{
    /// <summary>
    /// Drives the main window through UiHost and checks the tree, the item list, the preview files
    /// in the temp folder and the dialogs.
    /// </summary>
    public class WindowTests
    {
        /// <summary>
        /// Title expected while no licence is active.
        /// </summary>
        private const string NotActivated = "Not activated - OST Free Converter Wizard v6.0";

        [Fact]
        public void StartShowsTheMainWindowNotActivated()
        {
            using (UiHost host = new UiHost())
            {
                // The licence check sets the title later, so it is polled.
                UiHost.WaitUntil(() => host.Ui(() => host.Form.Text) == NotActivated, "the licence check");
                Assert.Equal(new[] { "&File", "&Help" }, host.Get<MenuStrip>("menuStrip").Items.Cast<ToolStripItem>().Select(i => i.Text));
                Assert.Equal(5, host.Get<ToolStrip>("toolStrip").Items.OfType<ToolStripButton>().Count());
                // Only the headers after the first three columns are checked; those three cells
                // are empty in a row.
                Assert.Equal(new[] { "From", "Subject", "Date" }, host.Get<FastObjectListView>("itemListView").Columns.Cast<ColumnHeader>().Skip(3).Select(c => c.Text));
                Assert.Equal("Open OST...", host.Get<Button>("browseButton").Text);
                Assert.Equal("OST Contacts", host.Get<Button>("contactButton").Text);
            }
        }

        [Fact]
        public void OpenLoadsEveryFolderWithItemCountsThenShowsTheDefaultFilter()
        {
            using (UiHost host = new UiHost())
            {
                host.Open(UiHost.Sample);
                Assert.Equal(UiHost.Sample, host.Ui(() => host.Get<TreeView>("folderTreeView").Nodes.Cast<TreeNode>().Single().Text));
                // folderList holds every folder with its count even though the default filter
                // shows none of them.
                Assert.Equal(new[] { "Top of Information Store", "Inbox (2)", "Contacts (2)", "Calendar (1)", "Tasks (1)" },
                    host.Get<System.Collections.Generic.List<clsFolderList>>("folderList").Select(f => f.TreeNode.Text));
                Assert.Empty(host.Node().Nodes);
            }
        }

        [Fact]
        public void OpenOfAFileThatIsNoStoreSaysSoAndLeavesOnlyTheRoot()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "not a store");
            using (UiHost host = new UiHost())
            {
                host.Click(() => host.Get<Button>("browseButton").PerformClick());
                host.ChooseFile(path);
                // The box carries the exception text from the failed read.
                Assert.StartsWith("Data at the root level is invalid", host.NextBox());
                // The status text empties when loading ends, so the tree is checked only after
                // that.
                UiHost.WaitUntil(() => host.Ui(() => host.Get<ToolStripStatusLabel>("statusLabel").Text) == "", "the load to end");
                Assert.Equal(path, host.Node().Text);
                Assert.Empty(host.Node().Nodes);
            }
        }

        [Fact]
        public void ContactsShowsTheContactFoldersTicked()
        {
            using (UiHost host = new UiHost())
            {
                host.Open(UiHost.Sample);
                host.Click(() => host.Get<ToolStripButton>("toolButton3").PerformClick());
                // The root keeps only the top folder once the contact folders are shown.
                UiHost.WaitUntil(() => host.Ui(() => host.Node().Nodes.Count) == 1, "the contact folders");
                TreeNode contacts = host.Node("Top of Information Store", "Contacts");
                Assert.True(contacts.Checked && contacts.Parent.Checked);
                Assert.Empty(contacts.Nodes);
                Assert.Single(contacts.Parent.Nodes);
            }
        }

        [Fact]
        public void TickingAFolderTicksItsChildren()
        {
            using (UiHost host = new UiHost())
            {
                host.Open(UiHost.Sample);
                host.Call("FilterFolderTree", "IPF.Task");
                TreeNode top = host.Node("Top of Information Store");
                // Setting Checked from code ticks or unticks the children as a click does.
                host.Ui(() => top.Checked = false);
                Assert.All(top.Nodes.Cast<TreeNode>(), n => Assert.False(n.Checked));
                host.Ui(() => top.Checked = true);
                Assert.All(top.Nodes.Cast<TreeNode>(), n => Assert.True(n.Checked));
            }
        }

        [Fact]
        public void SelectingAFolderListsItsItemsOnceAndAgainFromMemory()
        {
            using (UiHost host = new UiHost())
            {
                host.Open(UiHost.Sample);
                FastObjectListView list = host.Get<FastObjectListView>("itemListView");
                host.Click(() => host.Get<Button>("contactButton").PerformClick());
                clsMessageHeader[] first = SelectFolder(host, "Contacts");
                Assert.Equal(new[] { "Jane Roe", "John Doe" }, first.Select(h => h.Subject));
                Assert.Equal("Alice Smith <alice@example.com>", first[0].From);
                Assert.Equal(3, host.Get<ToolStripProgressBar>("progressBar").Maximum);
                // Dates are built with ToString so the text matches the current culture.
                Assert.Equal(new[] { "", "", "", "Alice Smith <alice@example.com>", "Jane Roe", new DateTime(2024, 3, 1, 9, 30, 0).ToString() },
                    host.Ui(() => list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text).ToArray()));

                host.Ui(() => host.Node().TreeView.SelectedNode = host.Node());
                host.Ui(() => host.Node().TreeView.SelectedNode = host.Node("Top of Information Store", "Contacts"));
                // Going away and back must give the same header objects, not a new read.
                Assert.Equal(first, host.Ui(() => UiHost.Objects(list)));
            }
        }

        [Fact]
        public void SelectingAMailPreviewsItsHeaderAttachmentsAndBody()
        {
            using (UiHost host = new UiHost())
            {
                host.Open(UiHost.Sample);
                host.Call("FilterFolderTree", "IPF.Note");
                SelectFolder(host, "Inbox");
                SelectItem(host, 0);
                // Labels 1 to 5 are From, Subject, To, Cc and Date; each recipient is
                // "Name<address>; " with no space before "<".
                Assert.Equal(new[] { "Alice Smith <alice@example.com>", "Quarterly report", "Bob Jones<bob@example.com>; ", "Carol White<carol@example.com>; ", new DateTime(2024, 3, 4, 10, 15, 0).ToString() },
                    Enumerable.Range(1, 5).Select(i => host.Ui(() => host.Get<Label>("headerValueLabel" + i).Text)));
                ListViewItem attachment = host.Ui(() => host.Get<ListView>("sideListView").Items.Cast<ListViewItem>().Single());
                Assert.Equal("report.txt", attachment.Text);
                Assert.Equal(0, attachment.ImageIndex);
                // An HTML body goes to test1.htm in the temp folder.
                Assert.Contains("<b>quarterly report</b>", File.ReadAllText(Path.GetTempPath() + "test1.htm"));

                SelectItem(host, 1);
                // A plain-text body goes to test1.txt, and a mail without attachments empties the
                // side list.
                Assert.Equal("Shall we have lunch on Friday at noon?", File.ReadAllText(Path.GetTempPath() + "test1.txt"));
                Assert.Empty(host.Ui(() => host.Get<ListView>("sideListView").Items));
            }
        }

        [Fact]
        public void SelectingAContactWritesItsXmlAndTheRtfBodyAsHtml()
        {
            using (UiHost host = new UiHost())
            {
                host.Open(UiHost.Sample);
                host.Call("FilterFolderTree", "contact");
                SelectFolder(host, "Contacts");
                string temp = Path.GetTempPath();
                // Removed first so the check below sees a file written by this selection.
                File.Delete(temp + "test.mxi");
                SelectItem(host, 0);
                Assert.Contains("<strong>Oslo</strong>", File.ReadAllText(temp + "test1.htm"));
                string xml = File.ReadAllText(temp + "tempdata.xml");
                Assert.Contains("<NameInfo_DisplayName>Jane Roe</NameInfo_DisplayName>", xml);
                Assert.Contains("<ProfessionalInfo_Company>Nordic Trade AS</ProfessionalInfo_Company>", xml);
                Assert.Contains("<PhysicalAddress_Work_City>Oslo</PhysicalAddress_Work_City>", xml);
                Assert.Contains("<Telephone_Mobile>+47 900 00 001</Telephone_Mobile>", xml);
                // The .mxi file lists the item XML first, then the body HTML.
                Assert.Contains("<File1 Path=\"" + temp + "tempdata.xml\" /><File2 Path=\"" + temp + "test1.htm\" />", File.ReadAllText(temp + "test.mxi"));
            }
        }

        [Fact]
        public void SelectingAnAppointmentOrATaskWritesItsXml()
        {
            using (UiHost host = new UiHost())
            {
                host.Open(UiHost.Sample);
                host.Call("FilterFolderTree", "IPF.Appointment");
                string temp = Path.GetTempPath();
                SelectFolder(host, "Calendar");
                SelectItem(host, 0);
                // The XML is bare elements with no root, and dates are written in the current
                // culture.
                Assert.Equal("<AppointmentStart>" + new DateTime(2024, 3, 11, 9, 0, 0) + "</AppointmentStart><AppointmentEnd>" + new DateTime(2024, 3, 11, 10, 0, 0)
                    + "</AppointmentEnd><AppointmentLocation>Room 4</AppointmentLocation><AppointmentSubject>Budget review</AppointmentSubject>", File.ReadAllText(temp + "tempdata.xml"));
                host.Call("FilterFolderTree", "IPF.Task");
                SelectFolder(host, "Tasks");
                SelectItem(host, 0);
                Assert.Equal("<TaskStart>" + new DateTime(2024, 3, 8, 9, 0, 0) + "</TaskStart><TaskDue>" + new DateTime(2024, 3, 15, 17, 0, 0)
                    + "</TaskDue><TaskSubject>Send invoices</TaskSubject>", File.ReadAllText(temp + "tempdata.xml"));
            }
        }

        [Fact]
        public void PreviewKeepsAttachmentsInTheTempFolderAndEscapesTheItemXml()
        {
            string temp = Path.GetTempPath();
            // Removed first so the read below sees the file this preview saved.
            File.Delete(temp + "minutes.txt");
            using (UiHost host = new UiHost())
            {
                host.Open(UiHost.Details);
                host.Call("FilterFolderTree", "IPF.Note");
                SelectFolder(host, "Inbox");
                SelectItem(host, 0);
                // The name is shown with its folder part, but the file is saved in the temp folder
                // under its last part only.
                Assert.Equal("docs/minutes.txt", host.Ui(() => host.Get<ListView>("sideListView").Items.Cast<ListViewItem>().Single().Text));
                Assert.Equal("First meeting", File.ReadAllText(temp + "minutes.txt"));

                host.Call("FilterFolderTree", "contact");
                SelectFolder(host, "Contacts");
                SelectItem(host, 0);
                // "&" and "<" survive the parse only if the preview escapes them.
                Assert.Equal("Smith & Sons <Ltd>", ItemXml().Element("ProfessionalInfo_Company").Value);
                host.Call("FilterFolderTree", "IPF.Appointment");
                SelectFolder(host, "Calendar");
                SelectItem(host, 0);
                Assert.Equal("Room 4 & 5 Q&A", ItemXml().Element("AppointmentLocation").Value + " " + ItemXml().Element("AppointmentSubject").Value);
            }
        }

        [Fact]
        public void ActivationIsRefusedAndTheTitleStaysNotActivated()
        {
            using (UiHost host = new UiHost())
            {
                // The dialog is modal, so it is opened with Click and driven through its own
                // Invoke.
                host.Click(() => host.Get<ToolStripMenuItem>("menu2SubItem2").PerformClick());
                ActivationForm form = host.WaitForForm<ActivationForm>();
                Button activate = form.Controls.Find("activateButton", true).OfType<Button>().Single();
                form.Invoke((Action)(() => activate.PerformClick()));
                // An empty e-mail is refused before the serial is looked at.
                Assert.Equal("Please enter your e-mail address.", host.NextBox());
                form.Invoke((Action)(() =>
                {
                    form.Controls.Find("emailTextBox", true)[0].Text = "user@example.com";
                    form.Controls.Find("serialTextBox", true)[0].Text = "1234-5678";
                    activate.PerformClick();
                }));
                Assert.StartsWith("Activation failed", host.NextBox());
                form.Invoke((Action)(() => form.Close()));
                // The main window stays disabled while the dialog is open.
                UiHost.WaitUntil(() => host.Ui(() => host.Form.Enabled), "the activation dialog to close");
                Assert.Equal(NotActivated, host.Ui(() => host.Form.Text));
            }
        }

        [Fact]
        public void HelpSettingsShowsTheTrialVersionNotActivated()
        {
            using (UiHost host = new UiHost())
            {
                host.Click(() => host.Get<ToolStripMenuItem>("menu2SubItem3").PerformClick());
                SettingsForm form = host.WaitForForm<SettingsForm>();
                Assert.Equal(new[] { "Trial Version", "Not activated" }, (string[])form.Invoke((Func<string[]>)(() =>
                    new[] { form.Controls.Find("softwareAsValueLabel", true)[0].Text, form.Controls.Find("statusValueLabel", true)[0].Text })));
                form.Invoke((Action)(() => form.Close()));
            }
        }

        [Fact]
        public void ExitClosesTheProgram()
        {
            using (UiHost host = new UiHost())
            {
                host.Click(() => host.Get<ToolStripMenuItem>("menu1SubItem3").PerformClick());
                // Exit disposes the form, so Dispose then skips the close.
                UiHost.WaitUntil(() => host.Form.IsDisposed, "the window to close");
            }
        }

        private static clsMessageHeader[] SelectFolder(UiHost host, string name)
        {
            TreeNode node = host.Node("Top of Information Store", name);
            host.Ui(() => node.TreeView.SelectedNode = node);
            // The tree is enabled again once the folder's headers have loaded.
            UiHost.WaitUntil(() => host.Get<clsFolderList>("currentFolder")?.MessageHeaderList != null && host.Ui(() => node.TreeView.Enabled), "the items of " + name);
            return host.Ui(() => UiHost.Objects(host.Get<FastObjectListView>("itemListView")));
        }

        // The item XML that the preview writes, read under one root.
        private static XElement ItemXml()
        {
            // The file holds several top-level elements, so it is wrapped in one root to parse.
            return XElement.Parse("<Item>" + File.ReadAllText(Path.GetTempPath() + "tempdata.xml") + "</Item>");
        }

        private static void SelectItem(UiHost host, int index)
        {
            host.Ui(() =>
            {
                FastObjectListView list = host.Get<FastObjectListView>("itemListView");
                // Cleared first so only the given row is selected.
                list.SelectedIndices.Clear();
                list.Items[index].Selected = true;
            });
        }
    }
}
