/*
 * Shows the details of a licence passed in by the caller and lets the user send an e-mail address
 * and serial number to the licence server for activation.
 */
using System;
using System.Windows.Forms;
using VendorLicensing;

namespace OSTContactConverter
{
    public partial class ActivationForm : Form
    {
        public Lisense lc { get; set; }

        public ActivationForm()
        {
            InitializeComponent();
        }

        private void ActivationForm_Load(object sender, EventArgs e)
        {
            // With no licence set, a new Lisense is used whose fields are all null, so every label
            // below shows empty text.
            Lisense licence = lc ?? new Lisense();
            productValueLabel.Text = licence.Product ?? "";
            planValueLabel.Text = licence.Plan ?? "";
            emailValueLabel.Text = licence.email_id ?? "";
            serialValueLabel.Text = licence.serial_no ?? "";
            startDateValueLabel.Text = licence.start_date ?? "";
            expireDateValueLabel.Text = licence.expire_date ?? "";
            // A null or empty status both read as "Not activated".
            statusValueLabel.Text = string.IsNullOrEmpty(licence.STATUS) ? "Not activated" : licence.STATUS;
        }

        private void ActivateButton_Click(object sender, EventArgs e)
        {
            // Both inputs are trimmed, so text made only of spaces counts as empty; the e-mail is
            // checked first and focus moves to the first missing field.
            string email = emailTextBox.Text.Trim();
            string serial = serialTextBox.Text.Trim();
            if (email == "")
            {
                MessageBox.Show("Please enter your e-mail address.", "Activate Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                emailTextBox.Focus();
                return;
            }
            if (serial == "")
            {
                MessageBox.Show("Please enter the serial number.", "Activate Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                serialTextBox.Focus();
                return;
            }
            string message;
            // Only a failure is reported, with the server's message; on success no message is
            // shown and the labels keep the values set at load.
            if (!LicenseServer.Activate(email, serial, out message))
            {
                MessageBox.Show("Activation failed: " + message, "Activate Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
