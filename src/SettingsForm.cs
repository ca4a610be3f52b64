/*
 * Shows values the caller puts in SaveDir, SoftwareAs and Lisense before the form loads. The Load
 * handler copies them into labels once.
 */
using System;
using System.Windows.Forms;

namespace OSTContactConverter
{
    public partial class SettingsForm : Form
    {
        public InitSetting Setting { get; set; }
        public string SaveDir { get; set; }
        public Lisense Lisense { get; set; }
        public string SoftwareAs { get; set; }

        public SettingsForm()
        {
            InitializeComponent();
        }

        private void SettingsForm_Load(object sender, EventArgs e)
        {
            saveDirValueLabel.Text = SaveDir ?? "";
            softwareAsValueLabel.Text = SoftwareAs ?? "";
            // A missing licence and an empty status both show "Not activated".
            statusValueLabel.Text = (Lisense == null || string.IsNullOrEmpty(Lisense.STATUS)) ? "Not activated" : Lisense.STATUS;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
