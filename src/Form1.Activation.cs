/*
 * Backs the main form: it builds the folder tree and item list, loads a folder's message headers,
 * and runs a registry-based licence check. Form1_Load sets up the image lists and column image
 * getters, then starts xbd2G4FYgn, which runs NO92XYJYAA on a worker thread to call
 * software_activation and update the title. software_activation reads a registry value, passes it
 * through DecryptString and then QPt2KpquoH, parses the XML and checks an MD5 signature and date
 * range, leaving the outcome in lc.STATUS. Selecting a tree node finds the matching entry in
 * folderList and either shows its cached MessageHeaderList or reads the folder on a
 * BackgroundWorker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Management;
using System.Net;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Aspose.Email.Outlook;
using Microsoft.Win32;
using BrightIdeasSoftware;

namespace OSTContactConverter
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Set by NO92XYJYAA in both the activated and the not-activated branch.
        /// </summary>
        private string sCrGxaYFkB;
        /// <summary>
        /// Compared in xnU2LFlmH3 to choose between a 15-day and a 365-day limit; any other value
        /// counts as expired.
        /// </summary>
        private string HZsG24eqXp;
        /// <summary>
        /// Set to an empty string in the constructor and not read in this code.
        /// </summary>
        private string ujYGslRudu;
        /// <summary>
        /// Expected to be 38 characters long; xnU2LFlmH3 strips four 8-character runs from it and
        /// parses what remains as a start date.
        /// </summary>
        private string PrPGGmrArM;
        /// <summary>
        /// Holds the registry value that software_activation reads; it still holds its constructor
        /// value when no value name matches.
        /// </summary>
        private string BgVGXZhNLu;
        private string destinationStoreName;
        /// <summary>
        /// Set to an empty string in the constructor and not read in this code.
        /// </summary>
        private string PFqGSjoIeF;
        /// <summary>
        /// Path of the subkey under HKEY_CURRENT_USER that software_activation reads and fnY2YK4iVd
        /// rewrites.
        /// </summary>
        private string AmiG18B5RC;

        /// <summary>
        /// Every field gets a value before InitializeComponent runs, so Form1_Load and
        /// FolderTreeView_AfterSelect later find empty strings and lists rather than null.
        /// </summary>
        public Form1()
        {
            this.sourceFile = "";
            this.sCrGxaYFkB = "";
            this.HZsG24eqXp = "";
            this.ujYGslRudu = "";
            this.PrPGGmrArM = "";
            this.BgVGXZhNLu = "";
            this.destinationStoreName = "";
            this.selectedFolder = "";
            this.treeNodes = new List<TreeNode>();
            this.smallImageList = new ImageList();
            this.largeImageList = new ImageList();
            this.initSetting = new InitSetting();
            this.folderList = new List<clsFolderList>();
            this.messages = new List<MapiMessage>();
            this.messageHeaders = new List<clsMessageHeader>();
            this.PFqGSjoIeF = "";
            this.AmiG18B5RC = "";
            this.lc = new Lisense();
            this.InitializeComponent();
        }

        #region Event handlers

        /// <summary>
        /// InitImageList goes through Invoke on the tree view; from the UI thread that runs it at
        /// once. Errors while setting up the image lists are swallowed, which leaves sideListView
        /// without its images. The licence check starts last and does not block the load.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            this.ShowInfo("");
            this.folderTreeView.Invoke(new MethodInvoker(this.InitImageList));
            try
            {
                this.smallImageList.ColorDepth = ColorDepth.Depth32Bit;
                this.largeImageList.ColorDepth = ColorDepth.Depth32Bit;
                this.smallImageList.ImageSize = new System.Drawing.Size(16, 16);
                this.largeImageList.ImageSize = new System.Drawing.Size(16, 16);
                this.iconListManager = new IconListManager(this.smallImageList, this.largeImageList);
                this.sideListView.LargeImageList = this.largeImageList;
                this.sideListView.SmallImageList = this.smallImageList;
            }
            catch
            {
            }
            this.statusLabel.Text = "";
            this.tempFolder = Path.GetTempPath();
            this.xbd2G4FYgn();
            this.SetColumnImageGetters();
        }

        private void SideListView_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        #endregion
 

        #region Functions

        /// <summary>
        /// ObjectListView calls these getters for each row as it draws, so the image shown always
        /// follows the current header data.
        /// </summary>
        private void SetColumnImageGetters()
        {
            this.imageColumn.ImageKey = "";
            this.statusColumn.ImageKey = "";
            this.imageColumn.ImageGetter = new ImageGetterDelegate(this.GetAttachmentImageKey);
            this.statusColumn.ImageGetter = new ImageGetterDelegate(this.GetItemTypeImageKey);
        }

        private void ToggleSelectedItemsChecked()
        {
            foreach (OLVListItem item in this.itemListView.SelectedItems)
                item.Checked = !item.Checked;
        }

        /// <summary>
        /// Any row that is not a clsMessageHeader throws InvalidCastException. An int -1 is an
        /// image index that selects no image, so only headers with Att set show an icon.
        /// </summary>
        private object GetAttachmentImageKey(object row)
        {
            if (row == null)
                return -1;
            clsMessageHeader header = (clsMessageHeader)row;
            if (header.Att)
                return "";
            return -1;
        }

        /// <summary>
        /// Tests run in order and the first group that matches picks the key. In the first four
        /// groups the third test lowercases szTYPE, which makes it case-insensitive. A null szTYPE
        /// throws NullReferenceException.
        /// </summary>
        private object GetItemTypeImageKey(object row)
        {
            if (row == null)
                return "";
            clsMessageHeader header = (clsMessageHeader)row;
            if (header.szTYPE.Contains("") || header.szTYPE.Contains("") || header.szTYPE.ToLower().Contains(""))
                return "";
            if (header.szTYPE.Contains("") || header.szTYPE.Contains("") || header.szTYPE.ToLower().Contains(""))
                return "";
            if (header.szTYPE.Contains("") || header.szTYPE.Contains("") || header.szTYPE.ToLower().Contains(""))
                return "";
            if (header.szTYPE.Contains("") || header.szTYPE.Contains("") || header.szTYPE.ToLower().Contains(""))
                return "";
            if (header.szTYPE.Contains("") || header.szTYPE.Contains(""))
                return "";
            return "";
        }

        /// <summary>
        /// The worker has no RunWorkerCompleted handler, so NO92XYJYAA must apply the result to the
        /// form itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void xbd2G4FYgn()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(this.NO92XYJYAA);
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// When started by xbd2G4FYgn this runs on a pool thread, so InvokeRequired is true:
        /// software_activation_status runs on the UI thread and this method returns. The branches
        /// below run only when it is called directly on the UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NO92XYJYAA(object sender, DoWorkEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.software_activation_status));
                return;
            }
            if (this.software_activation())
            {
                try
                {
                    this.sCrGxaYFkB = "";
                    this.Text = "";
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                try
                {
                    this.sCrGxaYFkB = "";
                    this.Text = "";
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// The closure object keeps the dialog reachable from the FormClosed handler. ShowDialog
        /// blocks until that dialog closes, and setting Owner keeps the dialog above this form.
        /// </summary>
        private void ShowActivationForm()
        {
            ActivationFormClosure closure = new ActivationFormClosure();
            closure.actFrm = new ActivationForm();
            closure.actFrm.Owner = this;
            closure.actFrm.StartPosition = FormStartPosition.CenterScreen;
            closure.actFrm.FormClosed += new FormClosedEventHandler(closure.OnFormClosed);
            closure.actFrm.ShowDialog();
        }

        /// <summary>
        /// Key layout: Replace removes the 8-character runs at 0, 10, 20 and 30, which leaves the 6
        /// characters at 8–9, 18–19 and 28–29. Replace removes every occurrence, so a run that also
        /// appears elsewhere removes more text. With no key, days stays 0 and only the third case
        /// reports expired.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool xnU2LFlmH3(string value)
        {
            bool expired = false;
            string installDate = "";
            int days = 0;
            if (this.PrPGGmrArM != "" && this.PrPGGmrArM.Length == 38)
            {
                string key = this.PrPGGmrArM;
                key = key.Replace(this.PrPGGmrArM.Substring(0, 8), "");
                key = key.Replace(this.PrPGGmrArM.Substring(10, 8), "");
                key = key.Replace(this.PrPGGmrArM.Substring(20, 8), "");
                key = key.Replace(this.PrPGGmrArM.Substring(30, 8), "");
                installDate = key;
            }
            if (installDate != "")
            {
                DateTime startDate = DateTime.ParseExact(installDate, "", null);
                TimeSpan elapsed = DateTime.Now.Date - startDate;
                // int.Parse only accepts a whole TotalDays value, which happens when the parsed
                // start date has no time part. A fractional value throws FormatException.
                days = int.Parse(elapsed.TotalDays.ToString());
            }
            if (this.HZsG24eqXp == "")
            {
                if (days > 15)
                    expired = true;
            }
            else if (this.HZsG24eqXp == "")
            {
                if (days > 365)
                    expired = true;
            }
            else
            {
                expired = true;
            }
            return expired;
        }

        /// <summary>
        /// Returns true only when DownloadData completes. Any network or URL error is swallowed and
        /// yields false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool yA62ETJDQu()
        {
            try
            {
                string url = "";
                byte[] data = null;
                try
                {
                    using (WebClient client = new WebClient())
                    {
                        data = client.DownloadData(url);
                    }
                }
                catch
                {
                }
                return data != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// A missing subkey returns false at once. If DecryptString or QPt2KpquoH throws,
        /// licenseXml keeps the raw registry text and goes on to the parse step, whose errors are
        /// also swallowed. The return value depends only on lc.STATUS.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool software_activation()
        {
            string licenseXml = "";
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("");
            foreach (ManagementObject managementObject in searcher.Get())
                managementObject[""].ToString();

            RegistryKey key = Registry.CurrentUser.OpenSubKey(this.AmiG18B5RC);
            if (key == null)
                return false;
            foreach (string valueName in key.GetValueNames())
            {
                object value = key.GetValue(valueName);
                if (valueName == "")
                    this.BgVGXZhNLu = value.ToString();
            }
            try
            {
                licenseXml = this.BgVGXZhNLu;
                licenseXml = QPt2KpquoH(DecryptString(licenseXml));
            }
            catch
            {
            }
            if (licenseXml == "")
                return false;
            if (licenseXml != null)
            {
                try
                {
                    XDocument document = XDocument.Parse(licenseXml);
                    if (document != null)
                    {
                        // Each matching element overwrites lc's fields, so the last element wins.
                        // A missing child element throws NullReferenceException, which the catch
                        // below swallows, leaving lc partly filled.
                        foreach (XElement element in document.Root.Elements(""))
                        {
                            this.lc.Product = element.Element("").Value;
                            this.lc.Plan = element.Element("").Value;
                            this.lc.email_id = element.Element("").Value;
                            this.lc.machine_id = element.Element("").Value;
                            this.lc.serial_no = element.Element("").Value;
                            this.lc.start_date = element.Element("").Value;
                            this.lc.expire_date = element.Element("").Value;
                            this.lc.STATUS = element.Element("").Value;
                            this.lc.signature = element.Element("").Value;
                            // The expected signature is the uppercase MD5 hex of the lowercased
                            // concatenation. STATUS is replaced only when status and signature
                            // both match and the current time lies outside the licence period.
                            string signature = "" + this.lc.Product + this.lc.serial_no + this.lc.start_date + this.lc.expire_date + "";
                            signature = signature.ToLower();
                            signature = this.MOm23aHlTn(signature);
                            signature = signature.ToUpper();
                            DateTime startDate = DateTime.Parse(this.lc.start_date);
                            DateTime expireDate = DateTime.Parse(this.lc.expire_date);
                            DateTime now = DateTime.Now;
                            if (this.lc.STATUS == "" && this.lc.signature == signature && !this.IsWithinPeriod(now, startDate, expireDate))
                                this.lc.STATUS = "";
                        }
                    }
                }
                catch
                {
                }
            }
            return this.lc.STATUS == "";
        }

        /// <summary>
        /// Hashes the Encoding.Default bytes, so for non-ASCII text the result depends on the
        /// platform's default code page. MD5 yields 16 bytes, and each one is formatted and
        /// appended in order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string MOm23aHlTn(string text)
        {
            MD5 md5 = MD5.Create();
            byte[] hash = md5.ComputeHash(Encoding.Default.GetBytes(text));
            StringBuilder builder = new StringBuilder();
            for (int index = 0; index < hash.Length; index++)
                builder.Append(hash[index].ToString(""));
            return builder.ToString();
        }

        /// <summary>
        /// The counterpart of QPt2KpquoH. The output is base64 of a 4-byte UTF-8 length, in
        /// BitConverter's byte order, followed by gzip data. For example, "abc" gives a length of 3
        /// ahead of its compressed bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string su72PbkYDd(string text)
        {
            byte[] buffer = Encoding.UTF8.GetBytes(text);
            MemoryStream memoryStream = new MemoryStream();
            // leaveOpen is true, so disposing the GZipStream writes the gzip footer while
            // memoryStream stays readable for the copy below.
            using (GZipStream zipStream = new GZipStream(memoryStream, CompressionMode.Compress, true))
            {
                zipStream.Write(buffer, 0, buffer.Length);
            }
            memoryStream.Position = 0L;
            byte[] compressed = new byte[memoryStream.Length];
            memoryStream.Read(compressed, 0, compressed.Length);
            byte[] result = new byte[compressed.Length + 4];
            Buffer.BlockCopy(compressed, 0, result, 4, compressed.Length);
            Buffer.BlockCopy(BitConverter.GetBytes(buffer.Length), 0, result, 0, 4);
            return Convert.ToBase64String(result);
        }

        /// <summary>
        /// Passing false means a missing subkey does not throw. Recreating the key then leaves
        /// exactly one value in it. DeleteSubKey still throws if the key has child subkeys.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void fnY2YK4iVd(string value)
        {
            Registry.CurrentUser.DeleteSubKey(this.AmiG18B5RC, false);
            RegistryKey key = Registry.CurrentUser.CreateSubKey(this.AmiG18B5RC);
            key.SetValue("", value, RegistryValueKind.String);
        }

        /// <summary>
        /// Inclusive at both ends, so a time equal to start or end counts as inside the period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsWithinPeriod(DateTime date, DateTime start, DateTime end)
        {
            return start <= date && date <= end;
        }

        /// <summary>
        /// Expects the layout written by su72PbkYDd: the first 4 bytes give the uncompressed length
        /// and the rest is gzip data. Input shorter than 4 bytes or a negative length throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string QPt2KpquoH(string compressedText)
        {
            byte[] data = Convert.FromBase64String(compressedText);
            using (MemoryStream memoryStream = new MemoryStream())
            {
                int length = BitConverter.ToInt32(data, 0);
                memoryStream.Write(data, 4, data.Length - 4);
                byte[] buffer = new byte[length];
                memoryStream.Position = 0L;
                using (GZipStream zipStream = new GZipStream(memoryStream, CompressionMode.Decompress))
                {
                    zipStream.Read(buffer, 0, buffer.Length);
                }
                return Encoding.UTF8.GetString(buffer);
            }
        }

        /// <summary>
        /// Empty body, so the calls in Form1_Load have no effect.
        /// </summary>
        private void ShowInfo(string value)
        {
        }

        /// <summary>
        /// Each node's key is the path up to and including that segment, plus a trailing separator.
        /// For "OST\Mailbox\Inbox" the keys are "OST\", "OST\Mailbox\" and "OST\Mailbox\Inbox\".
        /// Existing nodes are reused as parents, and only missing segments are added.
        /// </summary>
        private void AddPathToTree(TreeView tree, string path, char pathSeparator)
        {
            TreeNode node = null;
            int imageIndex = 0;
            string pathBuilder = string.Empty;
            foreach (string pathPart in path.Split(pathSeparator))
            {
                pathBuilder += pathPart + pathSeparator;
                TreeNode[] nodes = tree.Nodes.Find(pathBuilder, true);
                if (nodes.Length == 0)
                {
                    // Icons match on exact, case-sensitive segment names, and unmatched names use
                    // index 10.
                    if (pathPart == "OST")
                        imageIndex = 0;
                    else if (pathPart == "Public Folders - #")
                        imageIndex = 3;
                    else if (pathPart == "Mailbox")
                        imageIndex = 10;
                    else if (pathPart == "Drafts")
                        imageIndex = 9;
                    else if (pathPart == "Outbox")
                        imageIndex = 7;
                    else if (pathPart == "Sent Items")
                        imageIndex = 5;
                    else if (pathPart == "Recoverable Items")
                        imageIndex = 10;
                    else if (pathPart == "Deleted Items")
                        imageIndex = 4;
                    else if (pathPart == "Calendar")
                        imageIndex = 2;
                    else if (pathPart == "Conflicts")
                        imageIndex = 1;
                    else if (pathPart == "Contacts")
                        imageIndex = 10;
                    else if (pathPart == "Clutter")
                        imageIndex = 9;
                    else if (pathPart == "Notes")
                        imageIndex = 9;
                    else if (pathPart == "Recoverable Items - Deletions")
                        imageIndex = 10;
                    else if (pathPart == "Recoverable Items - Versions")
                        imageIndex = 10;
                    else if (pathPart == "Recoverable Items - Calendar Logging")
                        imageIndex = 10;
                    else if (pathPart == "Recoverable Items - Purges")
                        imageIndex = 10;
                    else
                        imageIndex = 10;
                  
                    // The first missing segment goes at the root only if no earlier segment was
                    // found; after that, each new node is added under the previous one.
                    if (node == null)
                        node = tree.Nodes.Add(pathBuilder, pathPart, imageIndex, imageIndex);
                    else
                        node = node.Nodes.Add(pathBuilder, pathPart, imageIndex, imageIndex);
                }
                else
                    node = nodes[0];
            }

            node = null;
        }

        /// <summary>
        /// Setting Checked on a child raises AfterCheck for that child too, so this handler
        /// re-enters for each descendant. The begin/end update calls wrap the whole cascade.
        /// </summary>
        private void FolderTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            folderTreeView.Invoke(new MethodInvoker(BeginFolderTreeUpdate));
            if (e.Node.Checked)
                CheckAllChildNodes(e.Node, true);
            else
                CheckAllChildNodes(e.Node, false);

            folderTreeView.Invoke(new MethodInvoker(EndFolderTreeUpdate));
        }

        /// <summary>
        /// Depth-first over all descendants. It returns false in every case, since a leaf returns
        /// false and true could only come from a child, so the early return never fires.
        /// </summary>
        private bool CheckAllChildNodes(TreeNode node, bool status)
        {
            if (node.Nodes.Count == 0)
                return false;
            foreach (TreeNode chNode in node.Nodes)
            {
                chNode.Checked = status;
                if (CheckAllChildNodes(chNode, status))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// A null SelectedNode or any other error ends in the catch and shows a message box. If no
        /// folder matches, the method returns before the list is cleared.
        /// </summary>
        private void FolderTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                
                TreeNode selectedNode = this.folderTreeView.SelectedNode;
                
                this.selectedFolder = "";
                string fullPath = selectedNode.FullPath;
                this.currentFolder = null;
                foreach (clsFolderList folder in this.folderList)
                {
                    if (folder.FullPath == selectedNode.FullPath)
                    {
                        this.currentFolder = folder;
                        break;
                    }
                }
                if (this.currentFolder == null)
                    return;
                this.itemListView.ClearObjects();
                this.messageHeaders = new List<clsMessageHeader>();
                this.messages = new List<MapiMessage>();
                // A null MessageHeaderList means the folder has not been read yet, so it is loaded
                // in the background. Otherwise the cached headers are shown with the tree briefly
                // disabled.
                if (this.currentFolder.MessageHeaderList == null)
                {
                    BackgroundWorker backgroundWorker = new BackgroundWorker();
                    backgroundWorker.DoWork += new DoWorkEventHandler(this.ReadFolderItems_DoWork);
                    backgroundWorker.RunWorkerAsync();
                }
                else
                {
                    this.folderTreeView.Enabled = false;
                    this.itemListView.AddObjects(this.currentFolder.MessageHeaderList);
                    this.folderTreeView.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Runs on a worker thread, so enabling and disabling the tree go through Invoke.
        /// processMessage runs on this thread, with the tree disabled so the selection cannot
        /// change while currentFolder is in use.
        /// </summary>
        private void ReadFolderItems_DoWork(object sender, DoWorkEventArgs e)
        {
            if (this.folderTreeView.InvokeRequired)
                this.folderTreeView.Invoke(new MethodInvoker(this.DisableFolderTree));
            else
                this.folderTreeView.Enabled = false;
            this.processMessage(this.currentFolder);
            if (this.folderTreeView.InvokeRequired)
            {
                this.folderTreeView.Invoke(new MethodInvoker(this.EnableFolderTreeAndResetStatus));
                return;
            }
            this.folderTreeView.Enabled = true;
            this.progressBar.Value = 0;
            this.statusLabel.Text = "";
        }

        #endregion

    }

}
