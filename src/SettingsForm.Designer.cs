namespace OSTContactConverter
{
    partial class SettingsForm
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
            this.settingsGroupBox = new System.Windows.Forms.GroupBox();
            this.saveDirLabel = new System.Windows.Forms.Label();
            this.saveDirValueLabel = new System.Windows.Forms.Label();
            this.softwareAsLabel = new System.Windows.Forms.Label();
            this.softwareAsValueLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.statusValueLabel = new System.Windows.Forms.Label();
            this.closeButton = new System.Windows.Forms.Button();
            this.settingsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // settingsGroupBox
            // 
            this.settingsGroupBox.Controls.Add(this.saveDirLabel);
            this.settingsGroupBox.Controls.Add(this.saveDirValueLabel);
            this.settingsGroupBox.Controls.Add(this.softwareAsLabel);
            this.settingsGroupBox.Controls.Add(this.softwareAsValueLabel);
            this.settingsGroupBox.Controls.Add(this.statusLabel);
            this.settingsGroupBox.Controls.Add(this.statusValueLabel);
            this.settingsGroupBox.Location = new System.Drawing.Point(12, 12);
            this.settingsGroupBox.Name = "settingsGroupBox";
            this.settingsGroupBox.Size = new System.Drawing.Size(396, 92);
            this.settingsGroupBox.TabIndex = 0;
            this.settingsGroupBox.TabStop = false;
            this.settingsGroupBox.Text = "Settings";
            // 
            // saveDirLabel
            // 
            this.saveDirLabel.Location = new System.Drawing.Point(12, 22);
            this.saveDirLabel.Name = "saveDirLabel";
            this.saveDirLabel.Size = new System.Drawing.Size(100, 17);
            this.saveDirLabel.TabIndex = 0;
            this.saveDirLabel.Text = "Save folder:";
            // 
            // saveDirValueLabel
            // 
            this.saveDirValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.saveDirValueLabel.Location = new System.Drawing.Point(118, 22);
            this.saveDirValueLabel.Name = "saveDirValueLabel";
            this.saveDirValueLabel.Size = new System.Drawing.Size(266, 17);
            this.saveDirValueLabel.TabIndex = 1;
            this.saveDirValueLabel.Text = "";
            // 
            // softwareAsLabel
            // 
            this.softwareAsLabel.Location = new System.Drawing.Point(12, 44);
            this.softwareAsLabel.Name = "softwareAsLabel";
            this.softwareAsLabel.Size = new System.Drawing.Size(100, 17);
            this.softwareAsLabel.TabIndex = 2;
            this.softwareAsLabel.Text = "Software:";
            // 
            // softwareAsValueLabel
            // 
            this.softwareAsValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.softwareAsValueLabel.Location = new System.Drawing.Point(118, 44);
            this.softwareAsValueLabel.Name = "softwareAsValueLabel";
            this.softwareAsValueLabel.Size = new System.Drawing.Size(266, 17);
            this.softwareAsValueLabel.TabIndex = 3;
            this.softwareAsValueLabel.Text = "";
            // 
            // statusLabel
            // 
            this.statusLabel.Location = new System.Drawing.Point(12, 66);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(100, 17);
            this.statusLabel.TabIndex = 4;
            this.statusLabel.Text = "Licence status:";
            // 
            // statusValueLabel
            // 
            this.statusValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusValueLabel.Location = new System.Drawing.Point(118, 66);
            this.statusValueLabel.Name = "statusValueLabel";
            this.statusValueLabel.Size = new System.Drawing.Size(266, 17);
            this.statusValueLabel.TabIndex = 5;
            this.statusValueLabel.Text = "";
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(333, 126);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 27);
            this.closeButton.TabIndex = 1;
            this.closeButton.Text = "&Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(420, 165);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.settingsGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.SettingsForm_Load);
            this.settingsGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.GroupBox settingsGroupBox;
        private System.Windows.Forms.Label saveDirLabel;
        private System.Windows.Forms.Label saveDirValueLabel;
        private System.Windows.Forms.Label softwareAsLabel;
        private System.Windows.Forms.Label softwareAsValueLabel;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Label statusValueLabel;
        private System.Windows.Forms.Button closeButton;
    }
}
