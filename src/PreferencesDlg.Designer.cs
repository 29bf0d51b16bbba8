namespace gizmorip4
{
    partial class PreferencesDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreferencesDlg));
            this.photosGroupBox = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnBrowsePhotoDir = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtExportPhotosDirectory = new System.Windows.Forms.TextBox();
            this.cbImageTypes = new System.Windows.Forms.ComboBox();
            this.MusicGroupBox = new System.Windows.Forms.GroupBox();
            this.cbIgnoreExistingFiles = new System.Windows.Forms.CheckBox();
            this.rbCopyToHarddrive = new System.Windows.Forms.RadioButton();
            this.btnBrowseDir = new System.Windows.Forms.Button();
            this.txtExportDirectory = new System.Windows.Forms.TextBox();
            this.rbEnableITunesImport = new System.Windows.Forms.RadioButton();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.StatusMessage = new System.Windows.Forms.Label();
            this.btnDone = new System.Windows.Forms.Button();
            this.photosGroupBox.SuspendLayout();
            this.MusicGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // photosGroupBox
            // 
            this.photosGroupBox.Controls.Add(this.label1);
            this.photosGroupBox.Controls.Add(this.btnBrowsePhotoDir);
            this.photosGroupBox.Controls.Add(this.label2);
            this.photosGroupBox.Controls.Add(this.txtExportPhotosDirectory);
            this.photosGroupBox.Controls.Add(this.cbImageTypes);
            this.photosGroupBox.Location = new System.Drawing.Point(12, 126);
            this.photosGroupBox.Name = "photosGroupBox";
            this.photosGroupBox.Size = new System.Drawing.Size(479, 96);
            this.photosGroupBox.TabIndex = 12;
            this.photosGroupBox.TabStop = false;
            this.photosGroupBox.Text = "Photos";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Save photos as:";
            // 
            // btnBrowsePhotoDir
            // 
            this.btnBrowsePhotoDir.Location = new System.Drawing.Point(346, 48);
            this.btnBrowsePhotoDir.Name = "btnBrowsePhotoDir";
            this.btnBrowsePhotoDir.Size = new System.Drawing.Size(25, 20);
            this.btnBrowsePhotoDir.TabIndex = 3;
            this.btnBrowsePhotoDir.Text = "...";
            this.btnBrowsePhotoDir.UseVisualStyleBackColor = true;
            this.btnBrowsePhotoDir.Click += new System.EventHandler(this.btnBrowsePhotoDir_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Save photos to:";
            // 
            // txtExportPhotosDirectory
            // 
            this.txtExportPhotosDirectory.AcceptsReturn = true;
            this.txtExportPhotosDirectory.Location = new System.Drawing.Point(90, 48);
            this.txtExportPhotosDirectory.Name = "txtExportPhotosDirectory";
            this.txtExportPhotosDirectory.Size = new System.Drawing.Size(250, 20);
            this.txtExportPhotosDirectory.TabIndex = 2;
            this.txtExportPhotosDirectory.TextChanged += new System.EventHandler(this.txtExportPhotosDir_TextChanged);
            // 
            // cbImageTypes
            // 
            this.cbImageTypes.FormattingEnabled = true;
            this.cbImageTypes.Items.AddRange(new object[] {
            ".jpg",
            ".bmp",
            ".png",
            ".gif",
            ".tif"});
            this.cbImageTypes.Location = new System.Drawing.Point(90, 22);
            this.cbImageTypes.Name = "cbImageTypes";
            this.cbImageTypes.Size = new System.Drawing.Size(121, 21);
            this.cbImageTypes.TabIndex = 5;
            this.cbImageTypes.SelectedIndexChanged += new System.EventHandler(this.cbImageTypes_SelectedIndexChanged);
            // 
            // MusicGroupBox
            // 
            this.MusicGroupBox.Controls.Add(this.cbIgnoreExistingFiles);
            this.MusicGroupBox.Controls.Add(this.rbCopyToHarddrive);
            this.MusicGroupBox.Controls.Add(this.btnBrowseDir);
            this.MusicGroupBox.Controls.Add(this.txtExportDirectory);
            this.MusicGroupBox.Controls.Add(this.rbEnableITunesImport);
            this.MusicGroupBox.Location = new System.Drawing.Point(12, 12);
            this.MusicGroupBox.Name = "MusicGroupBox";
            this.MusicGroupBox.Size = new System.Drawing.Size(479, 108);
            this.MusicGroupBox.TabIndex = 11;
            this.MusicGroupBox.TabStop = false;
            this.MusicGroupBox.Text = "Music";
            // 
            // cbIgnoreExistingFiles
            // 
            this.cbIgnoreExistingFiles.AutoSize = true;
            this.cbIgnoreExistingFiles.Location = new System.Drawing.Point(6, 65);
            this.cbIgnoreExistingFiles.Name = "cbIgnoreExistingFiles";
            this.cbIgnoreExistingFiles.Size = new System.Drawing.Size(391, 17);
            this.cbIgnoreExistingFiles.TabIndex = 4;
            this.cbIgnoreExistingFiles.Text = "Skip over existing files (Warning: Some albums contain identical song names.)";
            this.cbIgnoreExistingFiles.UseVisualStyleBackColor = true;
            this.cbIgnoreExistingFiles.CheckedChanged += new System.EventHandler(this.cbIgnoreExistingFiles_CheckedChanged);
            // 
            // rbCopyToHarddrive
            // 
            this.rbCopyToHarddrive.AutoSize = true;
            this.rbCopyToHarddrive.Location = new System.Drawing.Point(6, 41);
            this.rbCopyToHarddrive.Name = "rbCopyToHarddrive";
            this.rbCopyToHarddrive.Size = new System.Drawing.Size(138, 17);
            this.rbCopyToHarddrive.TabIndex = 1;
            this.rbCopyToHarddrive.Text = "Copy music to harddrive";
            this.rbCopyToHarddrive.UseVisualStyleBackColor = true;
            this.rbCopyToHarddrive.CheckedChanged += new System.EventHandler(this.rbCopyToHarddrive_CheckedChanged);
            // 
            // btnBrowseDir
            // 
            this.btnBrowseDir.Location = new System.Drawing.Point(406, 41);
            this.btnBrowseDir.Name = "btnBrowseDir";
            this.btnBrowseDir.Size = new System.Drawing.Size(25, 20);
            this.btnBrowseDir.TabIndex = 3;
            this.btnBrowseDir.Text = "...";
            this.btnBrowseDir.UseVisualStyleBackColor = true;
            this.btnBrowseDir.Click += new System.EventHandler(this.btnBrowseDir_Click);
            // 
            // txtExportDirectory
            // 
            this.txtExportDirectory.Location = new System.Drawing.Point(151, 41);
            this.txtExportDirectory.Name = "txtExportDirectory";
            this.txtExportDirectory.Size = new System.Drawing.Size(250, 20);
            this.txtExportDirectory.TabIndex = 2;
            this.txtExportDirectory.TextChanged += new System.EventHandler(this.txtExportDirectory_TextChanged);
            // 
            // rbEnableITunesImport
            // 
            this.rbEnableITunesImport.AutoSize = true;
            this.rbEnableITunesImport.Checked = true;
            this.rbEnableITunesImport.Location = new System.Drawing.Point(6, 18);
            this.rbEnableITunesImport.Name = "rbEnableITunesImport";
            this.rbEnableITunesImport.Size = new System.Drawing.Size(131, 17);
            this.rbEnableITunesImport.TabIndex = 1;
            this.rbEnableITunesImport.TabStop = true;
            this.rbEnableITunesImport.Text = "Import music to iTunes";
            this.rbEnableITunesImport.UseVisualStyleBackColor = true;
            this.rbEnableITunesImport.CheckedChanged += new System.EventHandler(this.rbEnableITunesImport_CheckedChanged);
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.Location = new System.Drawing.Point(419, 251);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 31);
            this.btnReset.TabIndex = 9;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.Location = new System.Drawing.Point(257, 251);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 31);
            this.btnApply.TabIndex = 10;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Visible = false;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // StatusMessage
            // 
            this.StatusMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.StatusMessage.AutoSize = true;
            this.StatusMessage.Location = new System.Drawing.Point(15, 234);
            this.StatusMessage.Name = "StatusMessage";
            this.StatusMessage.Size = new System.Drawing.Size(37, 13);
            this.StatusMessage.TabIndex = 13;
            this.StatusMessage.Text = "          ";
            // 
            // btnDone
            // 
            this.btnDone.Location = new System.Drawing.Point(338, 251);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(75, 31);
            this.btnDone.TabIndex = 14;
            this.btnDone.Text = "Done";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // PreferencesDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 294);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.StatusMessage);
            this.Controls.Add(this.photosGroupBox);
            this.Controls.Add(this.MusicGroupBox);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnApply);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PreferencesDlg";
            this.Text = "Preferences";
            this.photosGroupBox.ResumeLayout(false);
            this.photosGroupBox.PerformLayout();
            this.MusicGroupBox.ResumeLayout(false);
            this.MusicGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox photosGroupBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnBrowsePhotoDir;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtExportPhotosDirectory;
        private System.Windows.Forms.ComboBox cbImageTypes;
        private System.Windows.Forms.GroupBox MusicGroupBox;
        private System.Windows.Forms.CheckBox cbIgnoreExistingFiles;
        private System.Windows.Forms.RadioButton rbCopyToHarddrive;
        private System.Windows.Forms.Button btnBrowseDir;
        private System.Windows.Forms.TextBox txtExportDirectory;
        private System.Windows.Forms.RadioButton rbEnableITunesImport;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Label StatusMessage;
        private System.Windows.Forms.Button btnDone;
    }
}
