using Aspose.Email.Outlook.Pst;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Resources;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;
using System.Xml.Linq;
using System.Management;
using Aspose.Email.Mapi;
using System.Reflection;
using System.Security.Cryptography;

namespace OSTContactConverter
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs on the worker thread. Every tree, progress bar and label access is marshalled
        /// through Invoke, and Invoke blocks, so values assigned inside the lambdas can be read
        /// right after the call.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            TreeNode rootNode = null;
            // This flag only turns false when opening or walking the store throws. Errors in a
            // single folder, and a missing source file, leave it true, so "Completed" is still
            // shown.
            bool loaded = true;
            if (System.IO.File.Exists(sourceFile))
            {
                int imageIndex = 10;
                if (folderTreeView.InvokeRequired)
                {
                    // The root node's text is the full source path. FilterFolderTree later strips
                    // that text from each FullPath to get the folder-relative part.
                    folderTreeView.Invoke(new MethodInvoker(() => { rootNode = folderTreeView.Nodes.Add(sourceFile); }));
                }
                else
                {
                    rootNode = folderTreeView.Nodes.Add(sourceFile);
                }
                try
                {
                    // Any licensing failure is swallowed inside ApplyLicense, so loading continues
                    // either way.
                    ApplyLicense();
                    using (pst = PersonalStorage.FromFile(sourceFile))
                    {
                        FolderInfoCollection fic = pst.RootFolder.GetSubFolders();
                        foreach (FolderInfo item1 in fic)
                        {
                            TreeNode tempNode = null;
                            // Each top-level folder has its own try. One unreadable folder shows a
                            // message and its siblings still load.
                            try
                            {
                                int countmessage = item1.ContentCount;
                                if (folderTreeView.InvokeRequired == true)
                                {
                                    folderTreeView.Invoke(new MethodInvoker(() =>
                                    {
                                        imageIndex = fldrcheck(item1.DisplayName, item1.ContainerClass);
                                        tempNode = rootNode.Nodes.Add(item1.DisplayName, item1.DisplayName, imageIndex, imageIndex);
                                        tempNode.Checked = true;
                                        if (countmessage != 0)
                                        {
                                            // The " (n)" suffix goes into Text only, while Name
                                            // keeps the bare DisplayName. FullPath is built from
                                            // Text, so a path reads e.g. "C:\data\a.ost\Inbox
                                            // (12)\Sub", and the filter keys include the suffix.
                                            tempNode.Text = tempNode.Text + " (" + countmessage.ToString() + ")";
                                        }
                                    }));
                                }
                                else
                                {
                                    imageIndex = fldrcheck(item1.DisplayName, item1.ContainerClass);
                                    tempNode = rootNode.Nodes.Add(item1.DisplayName, item1.DisplayName, imageIndex, imageIndex);
                                    tempNode.Checked = true;
                                    if (countmessage != 0)
                                    {
                                        tempNode.Text = tempNode.Text + " (" + countmessage.ToString() + ")";
                                    }
                                }

                                clsFolderList cfl = new clsFolderList();
                                cfl.folderInfo = item1;
                                cfl.TreeNode = tempNode;
                                // FullPath is captured here so that FilterFolderTree can rebuild
                                // the tree from folderList after it has cleared these nodes.
                                cfl.FullPath = tempNode.FullPath;
                                folderList.Add(cfl);
                                // Recursion runs after the node exists, so children attach under
                                // it depth-first, and folderList ends up in pre-order.
                                AddSubFolders(pst, item1, tempNode);


                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);


                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    loaded = false;
                    MessageBox.Show(ex.Message);
                }
            }

            // This runs even when the file was missing or loading failed. FilterFolderTree returns
            // at once if the tree has no root node.
            if (folderTreeView.InvokeRequired == true)
            {
                MethodInvoker mi = null;
                folderTreeView.Invoke(mi = new MethodInvoker(() =>
                {
                    progressBar.Value = 0;
                    // The first view after loading shows only folders whose container class
                    // contains "default".
                    FilterFolderTree("default");
                    folderTreeView.ExpandAll();
                    statusLabel.Text = "";
                }));
            }
            else
            {
                progressBar.Value = 0;
                FilterFolderTree("default");
                folderTreeView.ExpandAll();
                statusLabel.Text = "";

            }

            if (loaded)
            {
                MessageBox.Show("Completed", "Information");
            }
        }
        /// <summary>
        /// Recursive walk that mirrors the top-level loop for one folder's subtree. Each child has
        /// its own try, so a failing child is reported and its siblings continue. The outer try
        /// covers a failure to list the subfolders at all.
        /// </summary>
        private void AddSubFolders(PersonalStorage mStorage, FolderInfo fi, TreeNode node)
        {

            try
            {

                int imageIndex = 10;
                FolderInfoCollection fic = fi.GetSubFolders();

                foreach (FolderInfo item1 in fic)
                {
                    try
                    {
                        TreeNode tempNode = null;
                        int countmessage = item1.ContentCount;
                        if (folderTreeView.InvokeRequired == true)
                        {
                            folderTreeView.Invoke(new MethodInvoker(() =>
                            {
                                imageIndex = fldrcheck(item1.DisplayName, item1.ContainerClass);
                                tempNode = node.Nodes.Add(item1.DisplayName, item1.DisplayName, imageIndex, imageIndex);
                                tempNode.Checked = true;
                                if (countmessage != 0)
                                {
                                    tempNode.Text = tempNode.Text + " (" + countmessage.ToString() + ")";
                                }
                            }));
                        }
                        else
                        {
                            imageIndex = fldrcheck(item1.DisplayName, item1.ContainerClass);
                            tempNode = node.Nodes.Add(item1.DisplayName, item1.DisplayName, imageIndex, imageIndex);
                            tempNode.Checked = true;
                            if (countmessage != 0)
                            {
                                tempNode.Text = tempNode.Text + " (" + countmessage.ToString() + ")";
                            }
                        }

                        clsFolderList cfl = new clsFolderList();
                        cfl.folderInfo = item1;
                        cfl.TreeNode = tempNode;
                        cfl.FullPath = tempNode.FullPath;
                        folderList.Add(cfl);

                        AddSubFolders(mStorage, item1, tempNode);
                    }
                    catch (Exception ex)
                    { MessageBox.Show(ex.Message); }
                }
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
        }
        /// <summary>
        /// Rebuilds the root's children from folderList, keeping only folders whose container class
        /// contains the filter's keyword (case-insensitive substring). A value matching no branch
        /// leaves the root empty. Ancestors of a matching folder are created as well, even when
        /// their own class does not match.
        /// </summary>
        private void FilterFolderTree(string secimKlasoru)
        {
            if (folderTreeView.Nodes.Count == 0)
            {
                return;
            }
            // The root node itself stays. Only its children are cleared, so the root text still
            // holds the source path that is stripped below.
            folderTreeView.Nodes[0].Nodes.Clear();
            char howToSplit = '\\';
            // Holds only the nodes created during this call. Nodes reused through Find are not
            // added again.
            treeNodes = new List<TreeNode>();
            if (secimKlasoru == "IPF.Task")
            {
                foreach (var item in folderList)
                {
                    string mevcut = "";
                    TreeNode folderNode = null;
                    if (item.FullPath != null && item.folderInfo.ContainerClass.ToLower().Contains("task"))
                    {
                        // Removing the root text leaves a leading separator. For example,
                        // "C:\data\a.ost\Inbox (3)\Sub" becomes "\Inbox (3)\Sub" and splits into
                        // "", "Inbox (3)", "Sub". The empty first part is skipped below.
                        string[] parts = item.FullPath.Replace(folderTreeView.Nodes[0].Text, "").Split(howToSplit);
                        foreach (string part in parts)
                        {
                            if (part != "")
                            {
                                // Keys are cumulative paths with a trailing backslash, e.g. "Inbox
                                // (3)\" and then "Inbox (3)\Sub\". This lets Find with
                                // searchAllChildren locate an ancestor already made for an earlier
                                // folder, so shared parents are not duplicated.
                                mevcut += part + howToSplit;
                                // The icon for every part, ancestors included, is picked using the
                                // class of the folder being placed, not the class of the ancestor.
                                int imageIndex = fldrcheck(part, item.folderInfo.ContainerClass);
                                TreeNode[] tr = folderTreeView.Nodes.Find(mevcut, true);
                                if (tr.Length == 0)
                                {
                                    if (folderNode == null)
                                    {
                                        folderNode = folderTreeView.Nodes[0].Nodes.Add(mevcut, part, imageIndex, imageIndex);
                                        folderNode.Checked = true;
                                        treeNodes.Add(folderNode);
                                    }
                                    else
                                    {
                                        folderNode = folderNode.Nodes.Add(mevcut, part, imageIndex, imageIndex);
                                        folderNode.Checked = true;
                                        treeNodes.Add(folderNode);
                                    }
                                }
                                else
                                {
                                    folderNode = tr[0];
                                }
                                folderNode.Expand();
                            }
                        }
                    }
                }
            }
            else if (secimKlasoru == "default")
            {
                foreach (var item in folderList)
                {
                    string mevcut = "";
                    TreeNode folderNode = null;
                    if (item.FullPath != null && item.folderInfo.ContainerClass.ToLower().Contains("default"))
                    {
                        string[] parts = item.FullPath.Replace(folderTreeView.Nodes[0].Text, "").Split(howToSplit);
                        foreach (string part in parts)
                        {
                            if (part != "")
                            {
                                mevcut += part + howToSplit;
                                int imageIndex = fldrcheck(part, item.folderInfo.ContainerClass);
                                TreeNode[] tr = folderTreeView.Nodes.Find(mevcut, true);
                                if (tr.Length == 0)
                                {
                                    if (folderNode == null)
                                    {
                                        folderNode = folderTreeView.Nodes[0].Nodes.Add(mevcut, part, imageIndex, imageIndex);
                                        folderNode.Checked = true;
                                        treeNodes.Add(folderNode);
                                    }
                                    else
                                    {
                                        folderNode = folderNode.Nodes.Add(mevcut, part, imageIndex, imageIndex);
                                        folderNode.Checked = true;
                                        treeNodes.Add(folderNode);
                                    }
                                }
                                else
                                {
                                    folderNode = tr[0];
                                }
                                folderNode.Expand();
                            }
                        }

                    }
                }
            }
            else if (secimKlasoru == "IPF.Note")
            {
                foreach (var item in folderList)
                {
                    string mevcut = "";
                    TreeNode folderNode = null;
                    // "note" is a substring of "stickynote", so sticky-note folders also appear
                    // under this filter.
                    if (item.FullPath != null && item.folderInfo.ContainerClass.ToLower().Contains("note"))
                    {
                        string[] parts = item.FullPath.Replace(folderTreeView.Nodes[0].Text, "").Split(howToSplit);
                        foreach (string part in parts)
                        {
                            if (part != "")
                            {
                                mevcut += part + howToSplit;
                                int imageIndex = fldrcheck(part, item.folderInfo.ContainerClass);
                                TreeNode[] tr = folderTreeView.Nodes.Find(mevcut, true);
                                if (tr.Length == 0)
                                {
                                    if (folderNode == null)
                                    {
                                        folderNode = folderTreeView.Nodes[0].Nodes.Add(mevcut, part, imageIndex, imageIndex);
                                        folderNode.Checked = true;
                                        treeNodes.Add(folderNode);
                                    }
                                    else
                                    {
                                        folderNode = folderNode.Nodes.Add(mevcut, part, imageIndex, imageIndex);
                                        folderNode.Checked = true;
                                        treeNodes.Add(folderNode);
                                    }
                                }
                                else
                                {
                                    folderNode = tr[0];
                                }
                                folderNode.Expand();
                            }
                        }

                    }
                }
            }
            else if (secimKlasoru == "IPF.Appointment")
            {
                foreach (var item in folderList)
                {
                    string mevcut = "";
                    TreeNode folderNode = null;
                    if (item.FullPath != null && item.folderInfo.ContainerClass.ToLower().Contains("appointment"))
                    {
                        string[] parts = item.FullPath.Replace(folderTreeView.Nodes[0].Text, "").Split(howToSplit);
                        foreach (string part in parts)
                        {
                            if (part != "")
                            {
                                mevcut += part + howToSplit;
                                int imageIndex = fldrcheck(part, item.folderInfo.ContainerClass);
                                TreeNode[] tr = folderTreeView.Nodes.Find(mevcut, true);
                                if (tr.Length == 0)
                                {
                                    if (folderNode == null)
                                    {
                                        folderNode = folderTreeView.Nodes[0].Nodes.Add(mevcut, part, imageIndex, imageIndex);
                                        folderNode.Checked = true;
                                        treeNodes.Add(folderNode);
                                    }
                                    else
                                    {
                                        folderNode = folderNode.Nodes.Add(mevcut, part, imageIndex, imageIndex);
                                        folderNode.Checked = true;
                                        treeNodes.Add(folderNode);
                                    }
                                }
                                else
                                {
                                    folderNode = tr[0];
                                }
                                folderNode.Expand();
                            }
                        }

                    }
                }
            }
            else if (secimKlasoru == "contact")
            {
                foreach (var item in folderList)
                {
                    string mevcut = "";
                    TreeNode folderNode = null;
                    if (item.FullPath != null && item.folderInfo.ContainerClass.ToLower().Contains("contact"))
                    {
                        string[] parts = item.FullPath.Replace(folderTreeView.Nodes[0].Text, "").Split(howToSplit);
                        foreach (string part in parts)
                        {
                            if (part != "")
                            {
                                mevcut += part + howToSplit;
                                int imageIndex = fldrcheck(part, item.folderInfo.ContainerClass);
                                TreeNode[] tr = folderTreeView.Nodes.Find(mevcut, true);
                                if (tr.Length == 0)
                                {
                                    if (folderNode == null)
                                    {
                                        folderNode = folderTreeView.Nodes[0].Nodes.Add(mevcut, part, imageIndex, imageIndex);
                                        folderNode.Checked = true;
                                        treeNodes.Add(folderNode);
                                    }
                                    else
                                    {
                                        folderNode = folderNode.Nodes.Add(mevcut, part, imageIndex, imageIndex);
                                        folderNode.Checked = true;
                                        treeNodes.Add(folderNode);
                                    }
                                }
                                else
                                {
                                    folderNode = tr[0];
                                }
                                folderNode.Expand();
                            }
                        }

                    }
                }
            }
            else if (secimKlasoru == "stickynote")
            {
                foreach (var item in folderList)
                {
                    string mevcut = "";
                    TreeNode folderNode = null;
                    if (item.FullPath != null && item.folderInfo.ContainerClass.ToLower().Contains("stickynote"))
                    {
                        string[] parts = item.FullPath.Replace(folderTreeView.Nodes[0].Text, "").Split(howToSplit);
                        foreach (string part in parts)
                        {
                            if (part != "")
                            {
                                mevcut += part + howToSplit;
                                int imageIndex = fldrcheck(part, item.folderInfo.ContainerClass);
                                TreeNode[] tr = folderTreeView.Nodes.Find(mevcut, true);
                                if (tr.Length == 0)
                                {
                                    if (folderNode == null)
                                    {
                                        folderNode = folderTreeView.Nodes[0].Nodes.Add(mevcut, part, imageIndex, imageIndex);
                                        folderNode.Checked = true;
                                        treeNodes.Add(folderNode);
                                    }
                                    else
                                    {
                                        folderNode = folderNode.Nodes.Add(mevcut, part, imageIndex, imageIndex);
                                        folderNode.Checked = true;
                                        treeNodes.Add(folderNode);
                                    }
                                }
                                else
                                {
                                    folderNode = tr[0];
                                }
                                folderNode.Expand();
                            }
                        }

                    }
                }
            }
        }

        private bool WriteBytesToFile(string path, byte[] bytes)
        {
            try
            {
                // FileMode.Create truncates an existing file.
                using (System.IO.FileStream fileStream = new FileStream(path, FileMode.Create, System.IO.FileAccess.Write))
                {
                    fileStream.Write(bytes, 0, bytes.Length);
                    fileStream.Close();
                }
                return true;
            }
            catch (Exception exc)
            {
                // Every failure, including null bytes or an invalid path, is logged to the console
                // and reported as false. Nothing is thrown to the caller.
                Console.WriteLine("File write error: {0}", exc.ToString());
            }

            return false;

        }
        /// <summary>
        /// Counts checked nodes that have no children. A parent with children is never counted
        /// itself, and its subtree is visited whether or not it is checked. A null collection gives
        /// 0.
        /// </summary>
        private int CountCheckedLeafNodes(TreeNodeCollection tn)
        {
            int count = 0;
            if (tn != null)
                foreach (var item in tn)
                {
                    if (item is TreeNode)
                    {
                        TreeNode node = (TreeNode)item;
                        if (node.Nodes.Count == 0 && node.Checked)
                        {
                            count++;
                        }
                        else if (node.Nodes.Count > 0)
                        {
                            count += CountCheckedLeafNodes(node.Nodes);
                        }
                    }
                }
            return count;
        }
        private string ConvertRtfToHtml(string rtf)
        {
            // A new converter is created for each call, so no converter state carries over between
            // messages.
            MarkupConverter.MarkupConverter1 converter = new MarkupConverter.MarkupConverter1();
            return converter.ConvertRtfToHtml(rtf);
        }

        /// <summary>
        /// Called before every load. Any exception, from decryption, decoding or SetLicense, is
        /// swallowed, so the library keeps whatever licensing state it already had.
        /// </summary>
        private void ApplyLicense()
        {
            try
            {
                string encryptedLicense =
                Encoding.Unicode.GetString(new byte[] { 0x4d, 0x69, 0x63, 0x72, 0x6f, 0x73, 0x6f, 0x66, 0x74, 0x20, 0x28, 0x52, 0x29, 0x20, 0x57, 0x69, 0x6e, 0x64, 0x6f, 0x77, 0x73, 0x20, 0x4e, 0x54, 0x20, 0x53, 0x65, 0x63, 0x75, 0x72, 0x65, 0x20, 0x43, 0x68, 0x61, 0x6e, 0x6e, 0x65, 0x6c, 0x20, 0x50, 0x72, 0x6f, 0x76, 0x69, 0x64, 0x65, 0x72, 0x00 });
                System.IO.FileInfo licenseFile = new System.IO.FileInfo(System.Windows.Forms.Application.StartupPath.ToString() + "\\Aspose.Email.lic");
                string mevm = licenseFile.LastWriteTimeUtc.Year.ToString() + licenseFile.LastWriteTimeUtc.Month.ToString() + licenseFile.LastWriteTimeUtc.Day.ToString() + licenseFile.LastWriteTimeUtc.Hour.ToString() + licenseFile.LastWriteTimeUtc.Minute.ToString() + licenseFile.LastWriteTimeUtc.Second.ToString();
                mevm = mevm.Replace("-", "");
                mevm = mevm.Replace(" ", "");
                mevm = mevm.Replace("Aspose.Email.lic", "");

                Aspose.Email.License aspose_license = new Aspose.Email.License();
                encryptedLicense = DecryptString(encryptedLicense);
                string licenseXml = QPt2KpquoH(encryptedLicense);
                // The license XML is handed to SetLicense as UTF-8 bytes through a stream.
                Stream s = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(licenseXml));
                s.Seek(0, System.IO.SeekOrigin.Begin);
                aspose_license.SetLicense(s);
                s.Close();
            }
            catch (Exception)
            {


            }
        }

        /// <summary>
        /// Decodes Base64 text and decrypts it with AES, using a key and IV derived from a password
        /// and salt through PBKDF2. Invalid Base64 throws FormatException, and a wrong key or
        /// corrupt data throws from the padding check when the stream closes.
        /// </summary>
        private static string DecryptString(string cipherText)
        {
            string cleartext = "SqlPwdMetaverse2020";
            // '+' in Base64 text often turns into a space after URL or form decoding. Mapping
            // spaces back restores the original characters.
            cipherText = cipherText.Replace(" ", "+");
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            using (System.Security.Cryptography.Aes cipher = System.Security.Cryptography.Aes.Create())
            {

                System.Security.Cryptography.Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(cleartext, Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
                //Set private key
                cipher.Key = pdb.GetBytes(32);
                // Key and IV come from one PBKDF2 output stream: the first 32 bytes are the key
                // and the next 16 are the IV. Reading them in a different order or with different
                // lengths yields different values, so decryption would fail.
                cipher.IV = pdb.GetBytes(16);



                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    using (System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms,
                        cipher.CreateDecryptor(), System.Security.Cryptography.CryptoStreamMode.Write))
                    {
                        cs.Write(cipherBytes, 0, cipherBytes.Length);

                        // Closing the CryptoStream flushes the final block and checks padding. It
                        // must happen before ms is read.
                        cs.Close();
                    }
                    // The plaintext is read as UTF-16, so it must have been encoded that way
                    // before encryption.
                    cipherText = System.Text.Encoding.Unicode.GetString(ms.ToArray());
                }
            }
            return cipherText;
        }

        
    }
}
