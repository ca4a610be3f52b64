/*
 * Handles the main window's commands: opening an .ost file, filtering and expanding the folder
 * tree, starting export, and opening the activation and settings dialogs. ImportOST stores the
 * chosen path in sourceFile and a store name in destinationStoreName. It clears the tree and item
 * list, then starts a BackgroundWorker running backgroundWorker1_DoWork to load folders.
 * ExportButton_Click needs a root node with at least one checked leaf, then hands those fields
 * plus folderList, treeNodes and tempFolder to ExportOptions. sCrGxaYFkB, set by
 * software_activation_status, is passed as SoftwareAs to both the export and settings dialogs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Aspose.Email.Outlook.Pst;
using BrightIdeasSoftware;
using MarkupConverter;
using Aspose.Email.Outlook;

namespace OSTContactConverter
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Node image indexes in the folder tree resolve against treeImageList only after this
        /// assignment.
        /// </summary>
        private void InitImageList()
        {
            folderTreeView.ImageList = treeImageList;
        }

        /// <summary>
        /// The status string chosen here reaches ExportOptions and SettingsForm through SoftwareAs,
        /// so both dialogs see either "Activated" or "Trial Version".
        /// </summary>
        private void software_activation_status()
        {
            if (software_activation())
            {
                try
                {

                    sCrGxaYFkB = "Activated";
                    this.Text = "OST Free Converter Wizard v6.0";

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

                    sCrGxaYFkB = "Trial Version";
                    this.Text = "Not activated - " + "OST Free Converter Wizard v6.0";
                }
                catch (Exception ex)
                {

                    MessageBox.Show(ex.Message);
                }
            }
        }

        #region BeginUpdate and EndUpdate
        /// <summary>
        /// BeginUpdate suspends tree repainting while many nodes change; every call needs a
        /// matching EndFolderTreeUpdate or the tree stays unpainted.
        /// </summary>
        private void BeginFolderTreeUpdate()
        {
            this.folderTreeView.BeginUpdate();
        }

        private void EndFolderTreeUpdate()
        {
            this.folderTreeView.EndUpdate();
        }

        private void DisableFolderTree()
        {
            folderTreeView.Enabled = false;
        }

        /// <summary>
        /// Returns the tree and the progress and status controls to their idle state in one call.
        /// </summary>
        private void EnableFolderTreeAndResetStatus()
        {
            folderTreeView.Enabled = true;
            progressBar.Value = 0;
            statusLabel.Text = "";
        }

        /// <summary>
        /// ShowInfo("") clears the info display before every node is expanded.
        /// </summary>
        private void ExpandFolderTree()
        {
            ShowInfo("");
            progressBar.Value = 0;
            folderTreeView.ExpandAll();
            statusLabel.Text = "";

        }
        private void EnableFolderTree()
        {
            folderTreeView.Enabled = true;
        }
        private void ClearFolderTree()
        {
            folderTreeView.Nodes.Clear();
        }
        #endregion

        private void ClearMessageList()
        {
            this.itemListView.ClearObjects();
        }

        /// <summary>
        /// ImportOST ignores its sender and event arguments, so null for both is accepted.
        /// </summary>
        private void open_File_Click(object sender, EventArgs e)
        {
            ImportOST(null, null);

        }
        private void ContactButton_Click(object sender, EventArgs e)
        {
            // Expanding after filtering leaves every node that remains after the "contact" filter
            // visible.
            FilterFolderTree("contact");
            folderTreeView.ExpandAll();
        }

        private void ImportOST(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Outlook Files|*.ost|All Files|*.*";
            openFileDialog.RestoreDirectory = false;
            openFileDialog.ShowHelp = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // sourceFile keeps the full path for export, while SafeFileName gives only the
                // file name. Example: "Mail.OST" becomes "mail.ost", then "mail". Lower-casing
                // first lets ".OST" match, and Replace removes every ".ost" occurrence, so
                // "a.ost.ost" becomes "a".
                sourceFile = openFileDialog.FileName;
                string strExportFilename = openFileDialog.SafeFileName;
                strExportFilename = strExportFilename.ToLower();
                strExportFilename = strExportFilename.Replace(".ost", "");
                destinationStoreName = strExportFilename;

                // Clear tree view and message list
                folderTreeView.Invoke((MethodInvoker)(() => ClearFolderTree()));
                // Invoke runs each lambda on the thread that owns the control.
                folderTreeView.Invoke((MethodInvoker)(() => EnableFolderTree()));
                itemListView.Invoke((MethodInvoker)(() => ClearMessageList()));

                try
                {
                    try
                    {
                        // RunWorkerAsync returns at once, so the status text below is set while
                        // folders are still loading on the worker thread.
                        BackgroundWorker w = new BackgroundWorker();
                        w.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
                        w.RunWorkerAsync();
                    }

                    catch
                    {
                    }

                    statusLabel.Text = "Loading Folders...";
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            openFileDialog.Dispose();
        }


        private void ExportButton_Click(object sender, EventArgs e)
        {
            // The short-circuit || avoids indexing Nodes[0] on an empty tree. Leaves are counted
            // only beneath the root's child nodes.
            if (folderTreeView.Nodes.Count == 0 || CountCheckedLeafNodes(this.folderTreeView.Nodes[0].Nodes) == 0)
            {
                MessageBox.Show("Please choose folder that you want to export.");
                return;
            }
            // ExportOptions gets the source path, store name, temp folder, folder list and tree
            // nodes gathered during import.
            ExportOptions exportOptions = new ExportOptions();
            exportOptions.Owner = this;
            exportOptions.tempPath = tempFolder;
            exportOptions.treeView = folderTreeView;
            exportOptions.SoftwareAs = sCrGxaYFkB;
            exportOptions.SourceOSTPath = sourceFile;
            exportOptions.FolderList = folderList;
            exportOptions.ListTreeNode = treeNodes;
            exportOptions.DestinationStoreName = destinationStoreName;
            exportOptions.StartPosition = FormStartPosition.CenterScreen;
            exportOptions.FormClosed += delegate { };
            exportOptions.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // after the dialog returns.
            exportOptions.Dispose();

        }

        /// <summary>
        /// The main form is disabled while the dialog runs, and the FormClosed handler re-enables
        /// it. The using block disposes the dialog after ShowDialog returns. xbd2G4FYgn runs
        /// afterwards whatever the dialog's outcome.
        /// </summary>
        private void ActivateButton_Click(object sender, EventArgs e)


        {
            ActivationForm activationForm = null;
            if (activationForm == null)
            {
                this.Enabled = false;
                activationForm = new ActivationForm();
                activationForm.Owner = this;
                activationForm.lc = lc;
                activationForm.StartPosition = FormStartPosition.CenterScreen;
                activationForm.FormClosed += delegate { activationForm = null; this.Enabled = true; };
                using (activationForm)
                {
                    activationForm.ShowDialog();
                }
            }
            xbd2G4FYgn();
        }

        /// <summary>
        /// Process.Start opens the site address with the system's default handler.
        /// </summary>
        private void WebsiteLink_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.converter-vendor.example/");
        }
        private void ExitButton_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Reuses the button handler, so the menu path also goes through the checked-folder check.
        /// </summary>
        private void ExportMenuItem_Click(object sender, EventArgs e)
        {
            ExportButton_Click(null, null);
        }
        private void ExitMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Clears the info display through ShowInfo(""), like ContextMenuItem_Click.
        /// </summary>
        private void InfoMenuItem_Click(object sender, EventArgs e)
        {
            ShowInfo("");
        }
        private void ContextMenuItem_Click(object sender, System.EventArgs e)
        {
            ShowInfo("");
        }

        private void EmptyMenuItem_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Follows the same disable, show, dispose and xbd2G4FYgn sequence as ActivateButton_Click.
        /// </summary>
        private void ActivateMenuItem_Click(object sender, EventArgs e)
        {
            ActivationForm activationForm = null;
            if (activationForm == null)
            {
                this.Enabled = false;
                activationForm = new ActivationForm();
                activationForm.Owner = this;
                activationForm.lc = lc;
                activationForm.StartPosition = FormStartPosition.CenterScreen;
                activationForm.FormClosed += delegate { activationForm = null; this.Enabled = true; };
                using (activationForm)
                {
                    activationForm.ShowDialog();
                }
            }
            xbd2G4FYgn();
        }

        /// <summary>
        /// SettingsForm gets initSetting, PrPGGmrArM, lc and sCrGxaYFkB. Unlike the activation
        /// dialog, the main form is not disabled; the modal ShowDialog still blocks input to it.
        /// </summary>
        private void SettingsMenuItem_Click(object sender, EventArgs e)
        {
            SettingsForm settingsForm = null;

            if (settingsForm == null)
            {
                settingsForm = new SettingsForm();
                settingsForm.Owner = this;
                settingsForm.Setting = initSetting;
                settingsForm.SaveDir = PrPGGmrArM;
                settingsForm.Lisense = lc;
                settingsForm.SoftwareAs = sCrGxaYFkB;
                settingsForm.StartPosition = FormStartPosition.CenterScreen;
                settingsForm.FormClosed += delegate { settingsForm = null; };
                using (settingsForm)
                {
                    settingsForm.ShowDialog();
                }
            }
            
        }

        private void WebsiteMenuItem_Click(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.converter-vendor.example/");
        }
    }

}
