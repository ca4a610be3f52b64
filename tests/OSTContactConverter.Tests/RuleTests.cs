using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Aspose.Email.Outlook;
using Aspose.Email.Outlook.Pst;
using Xunit;

namespace OSTContactConverter.Tests
{
    /// <summary>
    /// Checks the form's folder filter, leaf counting and image mapping, and reads the sample store
    /// directly through the library.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void FilterFolderTreeShowsTheFoldersOfEachKind()
        {
            using (UiHost host = new UiHost())
            {
                host.Open(UiHost.Sample);
                Assert.Equal(new[] { "Inbox (2)" }, Shown(host, "IPF.Note"));
                Assert.Equal(new[] { "Calendar (1)" }, Shown(host, "IPF.Appointment"));
                Assert.Equal(new[] { "Contacts (2)" }, Shown(host, "contact"));
                // The filter also keeps the nodes it shows in treeNodes, parent before child, so
                // this reads that list after the "contact" filter.
                Assert.Equal(new[] { "Top of Information Store", "Contacts (2)" }, host.Get<List<TreeNode>>("treeNodes").Select(n => n.Text));
                Assert.Equal(new[] { "Tasks (1)" }, Shown(host, "IPF.Task"));
                // A kind with no matching folder, and "default", leave the top folder with no
                // leaves at all.
                Assert.Empty(Shown(host, "stickynote"));
                Assert.Empty(Shown(host, "default"));
            }
        }

        [Fact]
        public void CountCheckedLeafNodesCountsOnlyTickedLeaves()
        {
            using (UiHost host = new UiHost())
            {
                TreeNode parent = new TreeNode("parent", new[] { new TreeNode("c") { Checked = true } });
                TreeNode root = new TreeNode("root", new[] { new TreeNode("a") { Checked = true }, new TreeNode("b"), parent });
                // Only root.Nodes is passed, so the root's own tick never counts; "a" and "c" make
                // the 2, "c" even though its parent is unticked.
                root.Checked = true;
                Assert.Equal(2, host.Call("CountCheckedLeafNodes", root.Nodes));
                // A null collection counts as zero.
                Assert.Equal(0, host.Call("CountCheckedLeafNodes", new object[] { null }));
            }
        }

        [Fact]
        public void FldrcheckMapsFolderKindsToTreeImages()
        {
            using (UiHost host = new UiHost())
            {
                Assert.Equal(0, host.Call("fldrcheck", "NONE", ""));
                Assert.Equal(5, host.Call("fldrcheck", "CONTACTS", ""));
                // The same folder name maps to another image when the second argument changes, so
                // the container class takes part in the match.
                Assert.Equal(2, host.Call("fldrcheck", "Inbox", "App number 7"));
                Assert.Equal(10, host.Call("fldrcheck", "Inbox", "IPF.Note"));
            }
        }

        [Fact]
        public void TheStoreStandInReadsFoldersMessagesAndItems()
        {
            using (PersonalStorage pst = PersonalStorage.FromFile(UiHost.Sample))
            {
                FolderInfo top = pst.RootFolder.GetSubFolders().Single();
                Assert.Equal(new[] { "Inbox IPF.Note 2", "Contacts IPF.Contact 2", "Calendar IPF.Appointment 1", "Tasks IPF.Task 1" },
                    top.GetSubFolders().Select(f => f.DisplayName + " " + f.ContainerClass + " " + f.ContentCount));
                // Full paths use the platform separator, so the expected path is built with it.
                FolderInfo[] folders = top.GetSubFolders().Select(f => pst.GetFolderById(f.EntryId)).ToArray();
                Assert.Equal("Top of Information Store" + Path.DirectorySeparatorChar + "Inbox", folders[0].RetrieveFullPath());

                MapiMessage mail = pst.ExtractMessage(folders[0].GetContents().First());
                Assert.Equal(new[] { "MAPI_TO Bob Jones bob@example.com", "MAPI_CC Carol White carol@example.com" },
                    mail.Recipients.Select(r => r.RecipientType + " " + r.DisplayName + " " + r.EmailAddress));
                // The attachment is UTF-8 text with "\n" line ends.
                Assert.Equal("Q1 revenue: 120\nQ1 costs: 80\n", Encoding.UTF8.GetString(mail.Attachments.Single().BinaryData));

                // Folder indexes follow the order listed above; each cast fails if that order
                // changes.
                MapiContact contact = (MapiContact)pst.ExtractMessage(folders[1].GetContents().First()).ToMapiMessageItem();
                Assert.Equal("Nordic Trade AS Oslo jane.roe@example.com", contact.ProfessionalInfo.CompanyName + " " + contact.PhysicalAddresses.WorkAddress.City + " " + contact.ElectronicAddresses.Email1.EmailAddress);
                MapiCalendar appointment = (MapiCalendar)pst.ExtractMessage(folders[2].GetContents().First()).ToMapiMessageItem();
                Assert.Equal("Budget review Room 4 11", appointment.Subject + " " + appointment.Location + " " + appointment.StartDate.Day);
                MapiTask task = (MapiTask)pst.ExtractMessage(folders[3].GetContents().First()).ToMapiMessageItem();
                Assert.Equal("Send invoices 15", task.Subject + " " + task.DueDate.Day);
            }
        }

        private static string[] Shown(UiHost host, string kind)
        {
            host.Call("FilterFolderTree", kind);
            return host.Ui(() => Leaves(host.Node()).Select(n => n.Text).ToArray());
        }

        private static IEnumerable<TreeNode> Leaves(TreeNode node)
        {
            // A node with children is never returned itself, only the leaves under it.
            return node.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Count == 0 ? new[] { n } : Leaves(n));
        }
    }
}
