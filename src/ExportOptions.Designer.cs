namespace OSTContactConverter
{
    partial class ExportOptions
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportOptions));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnDestinationPath = new System.Windows.Forms.Button();
            this.linkLabel8 = new System.Windows.Forms.LinkLabel();
            this.linkLabel6 = new System.Windows.Forms.LinkLabel();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.label19 = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.linkLabel7 = new System.Windows.Forms.LinkLabel();
            this.CloseButton = new System.Windows.Forms.Button();
            this.doConvert = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbNative = new System.Windows.Forms.RadioButton();
            this.rbEml = new System.Windows.Forms.RadioButton();
            this.rbPst = new System.Windows.Forms.RadioButton();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Enabled = false;
            this.textBox1.Location = new System.Drawing.Point(11, 16);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(390, 27);
            this.textBox1.TabIndex = 5;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.btnDestinationPath);
            this.groupBox2.Controls.Add(this.textBox1);
            this.groupBox2.Location = new System.Drawing.Point(8, 25);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(488, 51);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            // 
            // btnDestinationPath
            // 
            this.btnDestinationPath.Location = new System.Drawing.Point(407, 16);
            this.btnDestinationPath.Name = "btnDestinationPath";
            this.btnDestinationPath.Size = new System.Drawing.Size(75, 29);
            this.btnDestinationPath.TabIndex = 6;
            this.btnDestinationPath.Text = "&Browse";
            this.btnDestinationPath.UseVisualStyleBackColor = true;
            this.btnDestinationPath.Click += new System.EventHandler(this.btnDestinationPath_Click);
            // 
            // linkLabel8
            // 
            this.linkLabel8.AutoSize = true;
            this.linkLabel8.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel8.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel8.Location = new System.Drawing.Point(12, 9);
            this.linkLabel8.Name = "linkLabel8";
            this.linkLabel8.Size = new System.Drawing.Size(91, 13);
            this.linkLabel8.TabIndex = 13;
            this.linkLabel8.TabStop = true;
            this.linkLabel8.Text = "Destination Path";
            // 
            // linkLabel6
            // 
            this.linkLabel6.AutoSize = true;
            this.linkLabel6.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel6.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel6.Location = new System.Drawing.Point(12, 173);
            this.linkLabel6.Name = "linkLabel6";
            this.linkLabel6.Size = new System.Drawing.Size(40, 13);
            this.linkLabel6.TabIndex = 16;
            this.linkLabel6.TabStop = true;
            this.linkLabel6.Text = "Status";
            // 
            // progressBar2
            // 
            this.progressBar2.Location = new System.Drawing.Point(8, 300);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(482, 18);
            this.progressBar2.TabIndex = 17;
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(12, 233);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(484, 49);
            this.label19.TabIndex = 18;
            // 
            // linkLabel7
            // 
            this.linkLabel7.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel7.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel7.Location = new System.Drawing.Point(13, 197);
            this.linkLabel7.Name = "linkLabel7";
            this.linkLabel7.Size = new System.Drawing.Size(483, 23);
            this.linkLabel7.TabIndex = 19;
            this.linkLabel7.TabStop = true;
            this.linkLabel7.Text = "....";
            // 
            // CloseButton
            // 
            this.CloseButton.Image = global::OSTContactConverter.Properties.Resources.finish16;
            this.CloseButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CloseButton.Location = new System.Drawing.Point(260, 324);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(124, 38);
            this.CloseButton.TabIndex = 15;
            this.CloseButton.Text = "Cose     ";
            this.CloseButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CloseButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // doConvert
            // 
            this.doConvert.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.doConvert.Image = global::OSTContactConverter.Properties.Resources.Convert16;
            this.doConvert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.doConvert.Location = new System.Drawing.Point(121, 324);
            this.doConvert.Name = "doConvert";
            this.doConvert.Size = new System.Drawing.Size(133, 38);
            this.doConvert.TabIndex = 14;
            this.doConvert.Text = "&Convert     ";
            this.doConvert.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.doConvert.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.doConvert.UseVisualStyleBackColor = true;
            this.doConvert.Click += new System.EventHandler(this.doConvert_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.rbNative);
            this.groupBox1.Controls.Add(this.rbEml);
            this.groupBox1.Controls.Add(this.rbPst);
            this.groupBox1.Location = new System.Drawing.Point(8, 82);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(488, 73);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select the Conversion";
            // 
            // rbNative
            // 
            this.rbNative.AutoSize = true;
            this.rbNative.Checked = true;
            this.rbNative.Location = new System.Drawing.Point(339, 37);
            this.rbNative.Name = "rbNative";
            this.rbNative.Size = new System.Drawing.Size(93, 17);
            this.rbNative.TabIndex = 2;
            this.rbNative.TabStop = true;
            this.rbNative.Text = "OST to Native";
            this.rbNative.UseVisualStyleBackColor = true;
            this.rbNative.CheckedChanged += new System.EventHandler(this.rbNative_CheckedChanged);
            // 
            // rbEml
            // 
            this.rbEml.AutoSize = true;
            this.rbEml.Location = new System.Drawing.Point(185, 37);
            this.rbEml.Name = "rbEml";
            this.rbEml.Size = new System.Drawing.Size(89, 17);
            this.rbEml.TabIndex = 1;
            this.rbEml.Text = "OST to EML";
            this.rbEml.UseVisualStyleBackColor = true;
            this.rbEml.CheckedChanged += new System.EventHandler(this.rbEml_CheckedChanged);
            // 
            // rbPst
            // 
            this.rbPst.AutoSize = true;
            this.rbPst.Location = new System.Drawing.Point(26, 37);
            this.rbPst.Name = "rbPst";
            this.rbPst.Size = new System.Drawing.Size(86, 17);
            this.rbPst.TabIndex = 0;
            this.rbPst.Text = "OST to PST";
            this.rbPst.UseVisualStyleBackColor = true;
            this.rbPst.CheckedChanged += new System.EventHandler(this.rbPst_CheckedChanged);
            // 
            // ExportOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(508, 374);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.linkLabel7);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.progressBar2);
            this.Controls.Add(this.linkLabel6);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.doConvert);
            this.Controls.Add(this.linkLabel8);
            this.Controls.Add(this.groupBox2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportOptions";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OST Converter";
            this.Load += new System.EventHandler(this.ExportOptions_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddNewItem_FormClosing);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.LinkLabel linkLabel8;
        private System.Windows.Forms.Button btnDestinationPath;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Button doConvert;
        private System.Windows.Forms.LinkLabel linkLabel6;
        private System.Windows.Forms.ProgressBar progressBar2;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.LinkLabel linkLabel7;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbNative;
        private System.Windows.Forms.RadioButton rbEml;
        private System.Windows.Forms.RadioButton rbPst;
    }
}
