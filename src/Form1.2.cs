using System;
using System.ComponentModel;
using System.Windows.Forms;
using Aspose.Email.Outlook.Pst;
using Welbelix;
using MarkupConverter;
using Aspose.Email.Outlook;

namespace OSTContactConverter
{
    public partial class Form1 : Form
    {
        private void InitImageList()
        {
            apRsLdOSqL.ImageList = EgXsY6gLSj;
        }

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
        private void apRsLdOSqL_Begin()
        {
            this.apRsLdOSqL.BeginUpdate();
        }

        private void apRsLdOSqL_End()
        {
            this.apRsLdOSqL.EndUpdate();
        }

        private void apRsLdOSqL_disable()
        {
            apRsLdOSqL.Enabled = false;
        }

        private void apRsLdOSqL_enable()
        {
            apRsLdOSqL.Enabled = true;
            f6Ws9pkCIv.Value = 0;
            R7VsFdRZ0W.Text = "";
        }

        private void apRsLdOSqL_collapseAll()
        {
            cl22niOfqB("");
            f6Ws9pkCIv.Value = 0;
            apRsLdOSqL.ExpandAll();
            R7VsFdRZ0W.Text = "";

        }
        private void apRsLdOSqL_enableContextMenuStrip()
        {
            apRsLdOSqL.Enabled = true;
        }
        private void apRsLdOSqL_clear()
        {
            apRsLdOSqL.Nodes.Clear();
        }
        #endregion

        private void ClearMessageList()
        {
            this.rh4sgDjx42.ClearObjects();
        }

        private void open_File_Click(object sender, EventArgs e)
        {
            ImportOST(null, null);

        }
        private void ImportOST(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Outlook Files|*.ost|All Files|*.*";
            openFileDialog.RestoreDirectory = false;
            openFileDialog.ShowHelp = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                fmZGc6hvqh = openFileDialog.FileName;
                string strExportFilename = openFileDialog.SafeFileName;
                strExportFilename = strExportFilename.ToLower();
                strExportFilename = strExportFilename.Replace(".ost", "");
                f2hG3FNjV3 = strExportFilename;

                // Clear tree view and message list
                apRsLdOSqL.Invoke((MethodInvoker)(() => apRsLdOSqL_clear()));
                apRsLdOSqL.Invoke((MethodInvoker)(() => apRsLdOSqL_enableContextMenuStrip()));
                rh4sgDjx42.Invoke((MethodInvoker)(() => ClearMessageList()));

                try
                {
                    try
                    {
                        BackgroundWorker w = new BackgroundWorker();
                        w.DoWork += new DoWorkEventHandler(rJq2OAJFLv);
                        w.RunWorkerAsync();
                    }

                    catch
                    {
                    }

                    R7VsFdRZ0W.Text = "Loading Folders...";
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }


        private void ExportButton_Click(object sender, EventArgs e)
        {
            if (apRsLdOSqL.Nodes.Count == 0 || deG20FKEgk(this.apRsLdOSqL.Nodes[0].Nodes) == 0)
            {
                MessageBox.Show("Please choose folder that you want to export.");
                return;
            }
            ExportOptions exportOptions = new ExportOptions();
            exportOptions.Owner = this;
            exportOptions.tempPath = P9SGykWu9G;
            exportOptions.treeView = apRsLdOSqL;
            exportOptions.SoftwareAs = sCrGxaYFkB;
            exportOptions.SourceOSTPath = fmZGc6hvqh;
            exportOptions.FolderList = PigGFLUSk9;
            exportOptions.ListTreeNode = XgpGKN4ahe;
            exportOptions.DestinationStoreName = f2hG3FNjV3;
            exportOptions.StartPosition = FormStartPosition.CenterScreen;
            exportOptions.FormClosed += delegate { };
            exportOptions.ShowDialog();

        }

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
                activationForm.ShowDialog();
            }
            xbd2G4FYgn();
        }

        private void WebsiteLink_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.converter-vendor.example/");
        }
        private void ExitButton_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void ExportMenuItem_Click(object sender, EventArgs e)
        {
            ExportButton_Click(null, null);
        }
        private void ExitMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void InfoMenuItem_Click(object sender, EventArgs e)
        {
            cl22niOfqB("");
        }
        private void ContextMenuItem_Click(object sender, System.EventArgs e)
        {
            cl22niOfqB("");
        }

        private void EmptyMenuItem_Click(object sender, System.EventArgs e)
        {
        }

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
                activationForm.ShowDialog();
            }
            xbd2G4FYgn();
        }

        private void SettingsMenuItem_Click(object sender, EventArgs e)
        {
            SettingsForm settingsForm = null;

            if (settingsForm == null)
            {
                settingsForm = new SettingsForm();
                settingsForm.Owner = this;
                settingsForm.Setting = dUNGQLmgIQ;
                settingsForm.SaveDir = PrPGGmrArM;
                settingsForm.Lisense = lc;
                settingsForm.SoftwareAs = sCrGxaYFkB;
                settingsForm.StartPosition = FormStartPosition.CenterScreen;
                settingsForm.FormClosed += delegate { settingsForm = null; };
                settingsForm.ShowDialog();
            }
            
        }

        private void WebsiteMenuItem_Click(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.converter-vendor.example/");
        }
    }

}
