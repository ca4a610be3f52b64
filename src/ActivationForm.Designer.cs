namespace OSTContactConverter
{
    partial class ActivationForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.licenceGroupBox = new System.Windows.Forms.GroupBox();
            this.productLabel = new System.Windows.Forms.Label();
            this.productValueLabel = new System.Windows.Forms.Label();
            this.planLabel = new System.Windows.Forms.Label();
            this.planValueLabel = new System.Windows.Forms.Label();
            this.emailLabel = new System.Windows.Forms.Label();
            this.emailValueLabel = new System.Windows.Forms.Label();
            this.serialLabel = new System.Windows.Forms.Label();
            this.serialValueLabel = new System.Windows.Forms.Label();
            this.startDateLabel = new System.Windows.Forms.Label();
            this.startDateValueLabel = new System.Windows.Forms.Label();
            this.expireDateLabel = new System.Windows.Forms.Label();
            this.expireDateValueLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.statusValueLabel = new System.Windows.Forms.Label();
            this.emailTextBoxLabel = new System.Windows.Forms.Label();
            this.emailTextBox = new System.Windows.Forms.TextBox();
            this.serialTextBoxLabel = new System.Windows.Forms.Label();
            this.serialTextBox = new System.Windows.Forms.TextBox();
            this.activateButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.licenceGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // licenceGroupBox
            // 
            this.licenceGroupBox.Controls.Add(this.productLabel);
            this.licenceGroupBox.Controls.Add(this.productValueLabel);
            this.licenceGroupBox.Controls.Add(this.planLabel);
            this.licenceGroupBox.Controls.Add(this.planValueLabel);
            this.licenceGroupBox.Controls.Add(this.emailLabel);
            this.licenceGroupBox.Controls.Add(this.emailValueLabel);
            this.licenceGroupBox.Controls.Add(this.serialLabel);
            this.licenceGroupBox.Controls.Add(this.serialValueLabel);
            this.licenceGroupBox.Controls.Add(this.startDateLabel);
            this.licenceGroupBox.Controls.Add(this.startDateValueLabel);
            this.licenceGroupBox.Controls.Add(this.expireDateLabel);
            this.licenceGroupBox.Controls.Add(this.expireDateValueLabel);
            this.licenceGroupBox.Controls.Add(this.statusLabel);
            this.licenceGroupBox.Controls.Add(this.statusValueLabel);
            this.licenceGroupBox.Location = new System.Drawing.Point(12, 12);
            this.licenceGroupBox.Name = "licenceGroupBox";
            this.licenceGroupBox.Size = new System.Drawing.Size(396, 180);
            this.licenceGroupBox.TabIndex = 0;
            this.licenceGroupBox.TabStop = false;
            this.licenceGroupBox.Text = "Licence";
            // 
            // productLabel
            // 
            this.productLabel.Location = new System.Drawing.Point(12, 22);
            this.productLabel.Name = "productLabel";
            this.productLabel.Size = new System.Drawing.Size(100, 17);
            this.productLabel.TabIndex = 0;
            this.productLabel.Text = "Product:";
            // 
            // productValueLabel
            // 
            this.productValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.productValueLabel.Location = new System.Drawing.Point(118, 22);
            this.productValueLabel.Name = "productValueLabel";
            this.productValueLabel.Size = new System.Drawing.Size(266, 17);
            this.productValueLabel.TabIndex = 1;
            this.productValueLabel.Text = "";
            // 
            // planLabel
            // 
            this.planLabel.Location = new System.Drawing.Point(12, 44);
            this.planLabel.Name = "planLabel";
            this.planLabel.Size = new System.Drawing.Size(100, 17);
            this.planLabel.TabIndex = 2;
            this.planLabel.Text = "Plan:";
            // 
            // planValueLabel
            // 
            this.planValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.planValueLabel.Location = new System.Drawing.Point(118, 44);
            this.planValueLabel.Name = "planValueLabel";
            this.planValueLabel.Size = new System.Drawing.Size(266, 17);
            this.planValueLabel.TabIndex = 3;
            this.planValueLabel.Text = "";
            // 
            // emailLabel
            // 
            this.emailLabel.Location = new System.Drawing.Point(12, 66);
            this.emailLabel.Name = "emailLabel";
            this.emailLabel.Size = new System.Drawing.Size(100, 17);
            this.emailLabel.TabIndex = 4;
            this.emailLabel.Text = "E-mail:";
            // 
            // emailValueLabel
            // 
            this.emailValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.emailValueLabel.Location = new System.Drawing.Point(118, 66);
            this.emailValueLabel.Name = "emailValueLabel";
            this.emailValueLabel.Size = new System.Drawing.Size(266, 17);
            this.emailValueLabel.TabIndex = 5;
            this.emailValueLabel.Text = "";
            // 
            // serialLabel
            // 
            this.serialLabel.Location = new System.Drawing.Point(12, 88);
            this.serialLabel.Name = "serialLabel";
            this.serialLabel.Size = new System.Drawing.Size(100, 17);
            this.serialLabel.TabIndex = 6;
            this.serialLabel.Text = "Serial number:";
            // 
            // serialValueLabel
            // 
            this.serialValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serialValueLabel.Location = new System.Drawing.Point(118, 88);
            this.serialValueLabel.Name = "serialValueLabel";
            this.serialValueLabel.Size = new System.Drawing.Size(266, 17);
            this.serialValueLabel.TabIndex = 7;
            this.serialValueLabel.Text = "";
            // 
            // startDateLabel
            // 
            this.startDateLabel.Location = new System.Drawing.Point(12, 110);
            this.startDateLabel.Name = "startDateLabel";
            this.startDateLabel.Size = new System.Drawing.Size(100, 17);
            this.startDateLabel.TabIndex = 8;
            this.startDateLabel.Text = "Start date:";
            // 
            // startDateValueLabel
            // 
            this.startDateValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.startDateValueLabel.Location = new System.Drawing.Point(118, 110);
            this.startDateValueLabel.Name = "startDateValueLabel";
            this.startDateValueLabel.Size = new System.Drawing.Size(266, 17);
            this.startDateValueLabel.TabIndex = 9;
            this.startDateValueLabel.Text = "";
            // 
            // expireDateLabel
            // 
            this.expireDateLabel.Location = new System.Drawing.Point(12, 132);
            this.expireDateLabel.Name = "expireDateLabel";
            this.expireDateLabel.Size = new System.Drawing.Size(100, 17);
            this.expireDateLabel.TabIndex = 10;
            this.expireDateLabel.Text = "Expiry date:";
            // 
            // expireDateValueLabel
            // 
            this.expireDateValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.expireDateValueLabel.Location = new System.Drawing.Point(118, 132);
            this.expireDateValueLabel.Name = "expireDateValueLabel";
            this.expireDateValueLabel.Size = new System.Drawing.Size(266, 17);
            this.expireDateValueLabel.TabIndex = 11;
            this.expireDateValueLabel.Text = "";
            // 
            // statusLabel
            // 
            this.statusLabel.Location = new System.Drawing.Point(12, 154);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(100, 17);
            this.statusLabel.TabIndex = 12;
            this.statusLabel.Text = "Status:";
            // 
            // statusValueLabel
            // 
            this.statusValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusValueLabel.Location = new System.Drawing.Point(118, 154);
            this.statusValueLabel.Name = "statusValueLabel";
            this.statusValueLabel.Size = new System.Drawing.Size(266, 17);
            this.statusValueLabel.TabIndex = 13;
            this.statusValueLabel.Text = "";
            // 
            // emailTextBoxLabel
            // 
            this.emailTextBoxLabel.Location = new System.Drawing.Point(12, 209);
            this.emailTextBoxLabel.Name = "emailTextBoxLabel";
            this.emailTextBoxLabel.Size = new System.Drawing.Size(112, 17);
            this.emailTextBoxLabel.TabIndex = 1;
            this.emailTextBoxLabel.Text = "&E-mail address:";
            // 
            // emailTextBox
            // 
            this.emailTextBox.Location = new System.Drawing.Point(130, 206);
            this.emailTextBox.Name = "emailTextBox";
            this.emailTextBox.Size = new System.Drawing.Size(278, 20);
            this.emailTextBox.TabIndex = 2;
            // 
            // serialTextBoxLabel
            // 
            this.serialTextBoxLabel.Location = new System.Drawing.Point(12, 237);
            this.serialTextBoxLabel.Name = "serialTextBoxLabel";
            this.serialTextBoxLabel.Size = new System.Drawing.Size(112, 17);
            this.serialTextBoxLabel.TabIndex = 3;
            this.serialTextBoxLabel.Text = "&Serial number:";
            // 
            // serialTextBox
            // 
            this.serialTextBox.Location = new System.Drawing.Point(130, 234);
            this.serialTextBox.Name = "serialTextBox";
            this.serialTextBox.Size = new System.Drawing.Size(278, 20);
            this.serialTextBox.TabIndex = 4;
            // 
            // activateButton
            // 
            this.activateButton.Location = new System.Drawing.Point(252, 270);
            this.activateButton.Name = "activateButton";
            this.activateButton.Size = new System.Drawing.Size(75, 27);
            this.activateButton.TabIndex = 5;
            this.activateButton.Text = "&Activate";
            this.activateButton.UseVisualStyleBackColor = true;
            this.activateButton.Click += new System.EventHandler(this.ActivateButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(333, 270);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 27);
            this.closeButton.TabIndex = 6;
            this.closeButton.Text = "&Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // ActivationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(420, 309);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.activateButton);
            this.Controls.Add(this.serialTextBox);
            this.Controls.Add(this.serialTextBoxLabel);
            this.Controls.Add(this.emailTextBox);
            this.Controls.Add(this.emailTextBoxLabel);
            this.Controls.Add(this.licenceGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActivationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Activate Software";
            this.Load += new System.EventHandler(this.ActivationForm_Load);
            this.licenceGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.GroupBox licenceGroupBox;
        private System.Windows.Forms.Label productLabel;
        private System.Windows.Forms.Label productValueLabel;
        private System.Windows.Forms.Label planLabel;
        private System.Windows.Forms.Label planValueLabel;
        private System.Windows.Forms.Label emailLabel;
        private System.Windows.Forms.Label emailValueLabel;
        private System.Windows.Forms.Label serialLabel;
        private System.Windows.Forms.Label serialValueLabel;
        private System.Windows.Forms.Label startDateLabel;
        private System.Windows.Forms.Label startDateValueLabel;
        private System.Windows.Forms.Label expireDateLabel;
        private System.Windows.Forms.Label expireDateValueLabel;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Label statusValueLabel;
        private System.Windows.Forms.Label emailTextBoxLabel;
        private System.Windows.Forms.TextBox emailTextBox;
        private System.Windows.Forms.Label serialTextBoxLabel;
        private System.Windows.Forms.TextBox serialTextBox;
        private System.Windows.Forms.Button activateButton;
        private System.Windows.Forms.Button closeButton;
    }
}
