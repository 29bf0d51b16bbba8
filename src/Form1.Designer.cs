namespace gizmorip4
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelHeaderLeft;
        private System.Windows.Forms.Panel panelHeaderRight;
        private System.Windows.Forms.Panel panelHeaderMiddle;
        private System.Windows.Forms.Panel panelFooterLeft;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panelFooterRight;
        private System.Windows.Forms.Panel panelFooterMiddle;
        private System.Windows.Forms.Panel buttonExit;
        private System.Windows.Forms.Panel buttonMinimize;
        private System.Windows.Forms.Panel buttonMaximize;
        private MusicControls musicControls1;
        private VolumeControl volumeControl1;
        private ScrubberControl scrubberControl1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel buttonRipFiles;
        private System.Windows.Forms.Panel buttonMusic;
        private System.Windows.Forms.Panel buttonPreferences;
        private System.Windows.Forms.Panel buttonPhoto;
        private System.Windows.Forms.Panel buttonVideo;
        private System.Windows.Forms.Panel buttonDevice;
        private DevicePanel devicePanel1;
        private MusicPanel musicPanel1;
        private System.Windows.Forms.Panel StatusImage;
        private System.Windows.Forms.Label lblStatusMessage;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchForIPodsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem recoverSelectedPlaylistsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem recoverSelectedTracksToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem recoverPhotosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopRecoveryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openOutputFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem recoverMetadataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showEventLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutGizmoRipToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fAQsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visitCalvetocomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem purchaseToolStripMenuItem;
        private System.Windows.Forms.Label lblProgressStatus;
        private PhotosPanel photosPanel1;
        private System.Windows.Forms.Panel marqueeLabelPanel;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.panel5 = new System.Windows.Forms.Panel();
            this.StatusImage = new System.Windows.Forms.Panel();
            this.lblStatusMessage = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchForIPodsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recoverSelectedPlaylistsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recoverSelectedTracksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recoverPhotosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopRecoveryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openOutputFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recoverMetadataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showEventLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutGizmoRipToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fAQsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visitCalvetocomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.purchaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelHeaderMiddle = new System.Windows.Forms.Panel();
            this.buttonMinimize = new System.Windows.Forms.Panel();
            this.buttonMaximize = new System.Windows.Forms.Panel();
            this.buttonExit = new System.Windows.Forms.Panel();
            this.panelFooterMiddle = new System.Windows.Forms.Panel();
            this.volumeControl1 = new gizmorip4.VolumeControl();
            this.buttonRipFiles = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelFooterRight = new System.Windows.Forms.Panel();
            this.panelFooterLeft = new System.Windows.Forms.Panel();
            this.marqueeLabelPanel = new System.Windows.Forms.Panel();
            this.lblProgressStatus = new System.Windows.Forms.Label();
            this.musicControls1 = new gizmorip4.MusicControls();
            this.scrubberControl1 = new gizmorip4.ScrubberControl();
            this.panelHeaderLeft = new System.Windows.Forms.Panel();
            this.buttonPreferences = new System.Windows.Forms.Panel();
            this.buttonPhoto = new System.Windows.Forms.Panel();
            this.buttonVideo = new System.Windows.Forms.Panel();
            this.buttonDevice = new System.Windows.Forms.Panel();
            this.buttonMusic = new System.Windows.Forms.Panel();
            this.panelHeaderRight = new System.Windows.Forms.Panel();
            this.photosPanel1 = new gizmorip4.PhotosPanel();
            this.musicPanel1 = new gizmorip4.MusicPanel();
            this.devicePanel1 = new gizmorip4.DevicePanel();
            this.menuStrip1.SuspendLayout();
            this.panelHeaderMiddle.SuspendLayout();
            this.panelFooterMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelFooterLeft.SuspendLayout();
            this.marqueeLabelPanel.SuspendLayout();
            this.panelHeaderLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel5
            // 
            this.panel5.Location = new System.Drawing.Point(897, 488);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(36, 63);
            this.panel5.TabIndex = 4;
            // 
            // StatusImage
            // 
            this.StatusImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.StatusImage.Location = new System.Drawing.Point(230, 471);
            this.StatusImage.Name = "StatusImage";
            this.StatusImage.Size = new System.Drawing.Size(16, 16);
            this.StatusImage.TabIndex = 7;
            // 
            // lblStatusMessage
            // 
            this.lblStatusMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblStatusMessage.AutoSize = true;
            this.lblStatusMessage.Location = new System.Drawing.Point(253, 473);
            this.lblStatusMessage.Name = "lblStatusMessage";
            this.lblStatusMessage.Size = new System.Drawing.Size(35, 13);
            this.lblStatusMessage.TabIndex = 8;
            this.lblStatusMessage.Text = "label1";
            this.lblStatusMessage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblStatusMessage_MouseUp);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.purchaseToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 51);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(211, 24);
            this.menuStrip1.TabIndex = 9;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchForIPodsToolStripMenuItem,
            this.recoverSelectedPlaylistsToolStripMenuItem,
            this.recoverSelectedTracksToolStripMenuItem,
            this.recoverPhotosToolStripMenuItem,
            this.stopRecoveryToolStripMenuItem,
            this.openOutputFolderToolStripMenuItem,
            this.recoverMetadataToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // searchForIPodsToolStripMenuItem
            // 
            this.searchForIPodsToolStripMenuItem.Name = "searchForIPodsToolStripMenuItem";
            this.searchForIPodsToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.searchForIPodsToolStripMenuItem.Text = "Search for iPods";
            this.searchForIPodsToolStripMenuItem.Click += new System.EventHandler(this.searchForIPodsToolStripMenuItem_Click);
            // 
            // recoverSelectedPlaylistsToolStripMenuItem
            // 
            this.recoverSelectedPlaylistsToolStripMenuItem.Name = "recoverSelectedPlaylistsToolStripMenuItem";
            this.recoverSelectedPlaylistsToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.recoverSelectedPlaylistsToolStripMenuItem.Text = "Recover Selected Playlists";
            this.recoverSelectedPlaylistsToolStripMenuItem.Click += new System.EventHandler(this.recoverSelectedPlaylistsToolStripMenuItem_Click);
            // 
            // recoverSelectedTracksToolStripMenuItem
            // 
            this.recoverSelectedTracksToolStripMenuItem.Name = "recoverSelectedTracksToolStripMenuItem";
            this.recoverSelectedTracksToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.recoverSelectedTracksToolStripMenuItem.Text = "Recover Selected Tracks";
            this.recoverSelectedTracksToolStripMenuItem.Click += new System.EventHandler(this.recoverSelectedTracksToolStripMenuItem_Click);
            // 
            // recoverPhotosToolStripMenuItem
            // 
            this.recoverPhotosToolStripMenuItem.Name = "recoverPhotosToolStripMenuItem";
            this.recoverPhotosToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.recoverPhotosToolStripMenuItem.Text = "Recover Photos";
            this.recoverPhotosToolStripMenuItem.Click += new System.EventHandler(this.recoverPhotosToolStripMenuItem_Click);
            // 
            // stopRecoveryToolStripMenuItem
            // 
            this.stopRecoveryToolStripMenuItem.Name = "stopRecoveryToolStripMenuItem";
            this.stopRecoveryToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.stopRecoveryToolStripMenuItem.Text = "Stop Recovery";
            this.stopRecoveryToolStripMenuItem.Click += new System.EventHandler(this.stopRecoveryToolStripMenuItem_Click);
            // 
            // openOutputFolderToolStripMenuItem
            // 
            this.openOutputFolderToolStripMenuItem.Name = "openOutputFolderToolStripMenuItem";
            this.openOutputFolderToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.openOutputFolderToolStripMenuItem.Text = "Open Output Folder";
            this.openOutputFolderToolStripMenuItem.Click += new System.EventHandler(this.openOutputFolderToolStripMenuItem_Click);
            // 
            // recoverMetadataToolStripMenuItem
            // 
            this.recoverMetadataToolStripMenuItem.Name = "recoverMetadataToolStripMenuItem";
            this.recoverMetadataToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.recoverMetadataToolStripMenuItem.Text = "Recover Metadata";
            this.recoverMetadataToolStripMenuItem.Click += new System.EventHandler(this.recoverMetadataToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.preferencesToolStripMenuItem,
            this.showEventLogToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.optionsToolStripMenuItem.Text = "Options";
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.preferencesToolStripMenuItem.Text = "Preferences";
            this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click);
            // 
            // showEventLogToolStripMenuItem
            // 
            this.showEventLogToolStripMenuItem.Name = "showEventLogToolStripMenuItem";
            this.showEventLogToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.showEventLogToolStripMenuItem.Text = "Show Event Log";
            this.showEventLogToolStripMenuItem.Click += new System.EventHandler(this.showEventLogToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutGizmoRipToolStripMenuItem,
            this.fAQsToolStripMenuItem,
            this.visitCalvetocomToolStripMenuItem,
            this.checkForUpdatesToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutGizmoRipToolStripMenuItem
            // 
            this.aboutGizmoRipToolStripMenuItem.Name = "aboutGizmoRipToolStripMenuItem";
            this.aboutGizmoRipToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.aboutGizmoRipToolStripMenuItem.Text = "About GizmoRip";
            this.aboutGizmoRipToolStripMenuItem.Click += new System.EventHandler(this.aboutGizmoRipToolStripMenuItem_Click);
            // 
            // fAQsToolStripMenuItem
            // 
            this.fAQsToolStripMenuItem.Name = "fAQsToolStripMenuItem";
            this.fAQsToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.fAQsToolStripMenuItem.Text = "FAQs";
            this.fAQsToolStripMenuItem.Click += new System.EventHandler(this.fAQsToolStripMenuItem_Click);
            // 
            // visitCalvetocomToolStripMenuItem
            // 
            this.visitCalvetocomToolStripMenuItem.Name = "visitCalvetocomToolStripMenuItem";
            this.visitCalvetocomToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.visitCalvetocomToolStripMenuItem.Text = "Visit Calveto.com";
            this.visitCalvetocomToolStripMenuItem.Click += new System.EventHandler(this.visitCalvetocomToolStripMenuItem_Click);
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            this.checkForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.checkForUpdatesToolStripMenuItem.Text = "Check for updates";
            this.checkForUpdatesToolStripMenuItem.Visible = false;
            this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            // 
            // purchaseToolStripMenuItem
            // 
            this.purchaseToolStripMenuItem.Name = "purchaseToolStripMenuItem";
            this.purchaseToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.purchaseToolStripMenuItem.Text = "Register";
            this.purchaseToolStripMenuItem.Click += new System.EventHandler(this.purchaseToolStripMenuItem_Click);
            // 
            // panelHeaderMiddle
            // 
            this.panelHeaderMiddle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelHeaderMiddle.BackgroundImage = global::gizmorip4.Properties.Resources.header_tile;
            this.panelHeaderMiddle.Controls.Add(this.buttonMinimize);
            this.panelHeaderMiddle.Controls.Add(this.buttonMaximize);
            this.panelHeaderMiddle.Controls.Add(this.buttonExit);
            this.panelHeaderMiddle.Location = new System.Drawing.Point(585, 0);
            this.panelHeaderMiddle.Name = "panelHeaderMiddle";
            this.panelHeaderMiddle.Size = new System.Drawing.Size(336, 50);
            this.panelHeaderMiddle.TabIndex = 2;
            // 
            // buttonMinimize
            // 
            this.buttonMinimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMinimize.BackgroundImage = global::gizmorip4.Properties.Resources.button_minimize;
            this.buttonMinimize.Location = new System.Drawing.Point(221, 12);
            this.buttonMinimize.Name = "buttonMinimize";
            this.buttonMinimize.Size = new System.Drawing.Size(38, 26);
            this.buttonMinimize.TabIndex = 5;
            this.buttonMinimize.MouseLeave += new System.EventHandler(this.buttonMinimize_MouseLeave);
            this.buttonMinimize.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonMinimize_MouseUp);
            this.buttonMinimize.MouseEnter += new System.EventHandler(this.buttonMinimize_MouseEnter);
            // 
            // buttonMaximize
            // 
            this.buttonMaximize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMaximize.BackgroundImage = global::gizmorip4.Properties.Resources.button_maximize;
            this.buttonMaximize.Location = new System.Drawing.Point(260, 12);
            this.buttonMaximize.Name = "buttonMaximize";
            this.buttonMaximize.Size = new System.Drawing.Size(38, 26);
            this.buttonMaximize.TabIndex = 5;
            this.buttonMaximize.MouseLeave += new System.EventHandler(this.buttonMaximize_MouseLeave);
            this.buttonMaximize.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonMaximize_MouseUp);
            this.buttonMaximize.MouseEnter += new System.EventHandler(this.buttonMaximize_MouseEnter);
            // 
            // buttonExit
            // 
            this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonExit.BackgroundImage")));
            this.buttonExit.Location = new System.Drawing.Point(298, 12);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(38, 26);
            this.buttonExit.TabIndex = 5;
            this.buttonExit.MouseLeave += new System.EventHandler(this.buttonExit_MouseLeave);
            this.buttonExit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonExit_MouseUp);
            this.buttonExit.MouseEnter += new System.EventHandler(this.buttonExit_MouseEnter);
            // 
            // panelFooterMiddle
            // 
            this.panelFooterMiddle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFooterMiddle.BackColor = System.Drawing.Color.Black;
            this.panelFooterMiddle.BackgroundImage = global::gizmorip4.Properties.Resources.footer_tile;
            this.panelFooterMiddle.Controls.Add(this.volumeControl1);
            this.panelFooterMiddle.Controls.Add(this.buttonRipFiles);
            this.panelFooterMiddle.Controls.Add(this.pictureBox1);
            this.panelFooterMiddle.Location = new System.Drawing.Point(561, 488);
            this.panelFooterMiddle.Name = "panelFooterMiddle";
            this.panelFooterMiddle.Size = new System.Drawing.Size(360, 63);
            this.panelFooterMiddle.TabIndex = 4;
            // 
            // volumeControl1
            // 
            this.volumeControl1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.volumeControl1.BackColor = System.Drawing.Color.Transparent;
            this.volumeControl1.Location = new System.Drawing.Point(8, 29);
            this.volumeControl1.Name = "volumeControl1";
            this.volumeControl1.Size = new System.Drawing.Size(222, 11);
            this.volumeControl1.TabIndex = 1;
            this.volumeControl1.Volume = 0;
            // 
            // buttonRipFiles
            // 
            this.buttonRipFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRipFiles.BackgroundImage = global::gizmorip4.Properties.Resources.button_rip_files;
            this.buttonRipFiles.Location = new System.Drawing.Point(254, 14);
            this.buttonRipFiles.Name = "buttonRipFiles";
            this.buttonRipFiles.Size = new System.Drawing.Size(102, 35);
            this.buttonRipFiles.TabIndex = 7;
            this.buttonRipFiles.MouseLeave += new System.EventHandler(this.buttonRipFiles_MouseLeave);
            this.buttonRipFiles.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonRipFiles_MouseUp);
            this.buttonRipFiles.MouseEnter += new System.EventHandler(this.buttonRipFiles_MouseEnter);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pictureBox1.BackgroundImage = global::gizmorip4.Properties.Resources.volume_icon;
            this.pictureBox1.Location = new System.Drawing.Point(117, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(14, 11);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // panelFooterRight
            // 
            this.panelFooterRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFooterRight.BackColor = System.Drawing.Color.Black;
            this.panelFooterRight.BackgroundImage = global::gizmorip4.Properties.Resources.footer_right;
            this.panelFooterRight.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
            this.panelFooterRight.Location = new System.Drawing.Point(897, 488);
            this.panelFooterRight.Name = "panelFooterRight";
            this.panelFooterRight.Size = new System.Drawing.Size(36, 63);
            this.panelFooterRight.TabIndex = 4;
            this.panelFooterRight.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelFooterRight_MouseMove);
            this.panelFooterRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelFooterRight_MouseDown);
            this.panelFooterRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelFooterRight_MouseUp);
            // 
            // panelFooterLeft
            // 
            this.panelFooterLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelFooterLeft.BackColor = System.Drawing.Color.Black;
            this.panelFooterLeft.BackgroundImage = global::gizmorip4.Properties.Resources.footer_left;
            this.panelFooterLeft.Controls.Add(this.marqueeLabelPanel);
            this.panelFooterLeft.Controls.Add(this.musicControls1);
            this.panelFooterLeft.Controls.Add(this.scrubberControl1);
            this.panelFooterLeft.Location = new System.Drawing.Point(0, 488);
            this.panelFooterLeft.Name = "panelFooterLeft";
            this.panelFooterLeft.Size = new System.Drawing.Size(563, 63);
            this.panelFooterLeft.TabIndex = 3;
            // 
            // marqueeLabelPanel
            // 
            this.marqueeLabelPanel.Controls.Add(this.lblProgressStatus);
            this.marqueeLabelPanel.Location = new System.Drawing.Point(160, 8);
            this.marqueeLabelPanel.Name = "marqueeLabelPanel";
            this.marqueeLabelPanel.Size = new System.Drawing.Size(244, 18);
            this.marqueeLabelPanel.TabIndex = 9;
            // 
            // lblProgressStatus
            // 
            this.lblProgressStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblProgressStatus.AutoSize = true;
            this.lblProgressStatus.BackColor = System.Drawing.Color.Black;
            this.lblProgressStatus.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblProgressStatus.Location = new System.Drawing.Point(0, 0);
            this.lblProgressStatus.Name = "lblProgressStatus";
            this.lblProgressStatus.Size = new System.Drawing.Size(0, 13);
            this.lblProgressStatus.TabIndex = 8;
            this.lblProgressStatus.Tag = "          ";
            this.lblProgressStatus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblStatusMessage_MouseUp);
            // 
            // musicControls1
            // 
            this.musicControls1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.musicControls1.BackColor = System.Drawing.Color.Transparent;
            this.musicControls1.Location = new System.Drawing.Point(406, 3);
            this.musicControls1.Name = "musicControls1";
            this.musicControls1.ShowActivePlayButton = false;
            this.musicControls1.ShowPauseButton = false;
            this.musicControls1.Size = new System.Drawing.Size(120, 56);
            this.musicControls1.TabIndex = 0;
            // 
            // scrubberControl1
            // 
            this.scrubberControl1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.scrubberControl1.BackColor = System.Drawing.Color.Transparent;
            this.scrubberControl1.Location = new System.Drawing.Point(156, 29);
            this.scrubberControl1.MaxValue = 100;
            this.scrubberControl1.MinValue = 1;
            this.scrubberControl1.Name = "scrubberControl1";
            this.scrubberControl1.Position = -3525900;
            this.scrubberControl1.Size = new System.Drawing.Size(222, 11);
            this.scrubberControl1.TabIndex = 5;
            // 
            // panelHeaderLeft
            // 
            this.panelHeaderLeft.BackgroundImage = global::gizmorip4.Properties.Resources.header_left;
            this.panelHeaderLeft.Controls.Add(this.buttonPreferences);
            this.panelHeaderLeft.Controls.Add(this.buttonPhoto);
            this.panelHeaderLeft.Controls.Add(this.buttonVideo);
            this.panelHeaderLeft.Controls.Add(this.buttonDevice);
            this.panelHeaderLeft.Controls.Add(this.buttonMusic);
            this.panelHeaderLeft.Location = new System.Drawing.Point(0, 0);
            this.panelHeaderLeft.Name = "panelHeaderLeft";
            this.panelHeaderLeft.Size = new System.Drawing.Size(587, 50);
            this.panelHeaderLeft.TabIndex = 0;
            // 
            // buttonPreferences
            // 
            this.buttonPreferences.BackgroundImage = global::gizmorip4.Properties.Resources.button_preferences;
            this.buttonPreferences.Location = new System.Drawing.Point(384, 12);
            this.buttonPreferences.Name = "buttonPreferences";
            this.buttonPreferences.Size = new System.Drawing.Size(120, 30);
            this.buttonPreferences.TabIndex = 0;
            this.buttonPreferences.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonPreferences_MouseUp);
            // 
            // buttonPhoto
            // 
            this.buttonPhoto.BackgroundImage = global::gizmorip4.Properties.Resources.button_photo;
            this.buttonPhoto.Location = new System.Drawing.Point(309, 12);
            this.buttonPhoto.Name = "buttonPhoto";
            this.buttonPhoto.Size = new System.Drawing.Size(69, 30);
            this.buttonPhoto.TabIndex = 0;
            this.buttonPhoto.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonPhoto_MouseUp);
            // 
            // buttonVideo
            // 
            this.buttonVideo.BackgroundImage = global::gizmorip4.Properties.Resources.button_video;
            this.buttonVideo.Location = new System.Drawing.Point(433, 12);
            this.buttonVideo.Name = "buttonVideo";
            this.buttonVideo.Size = new System.Drawing.Size(68, 30);
            this.buttonVideo.TabIndex = 0;
            this.buttonVideo.Visible = false;
            this.buttonVideo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonVideo_MouseUp);
            // 
            // buttonDevice
            // 
            this.buttonDevice.BackgroundImage = global::gizmorip4.Properties.Resources.button_device;
            this.buttonDevice.Location = new System.Drawing.Point(156, 12);
            this.buttonDevice.Name = "buttonDevice";
            this.buttonDevice.Size = new System.Drawing.Size(71, 30);
            this.buttonDevice.TabIndex = 0;
            this.buttonDevice.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonDevice_MouseUp);
            // 
            // buttonMusic
            // 
            this.buttonMusic.BackgroundImage = global::gizmorip4.Properties.Resources.button_music;
            this.buttonMusic.Location = new System.Drawing.Point(233, 12);
            this.buttonMusic.Name = "buttonMusic";
            this.buttonMusic.Size = new System.Drawing.Size(70, 30);
            this.buttonMusic.TabIndex = 0;
            this.buttonMusic.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonMusic_MouseUp);
            // 
            // panelHeaderRight
            // 
            this.panelHeaderRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelHeaderRight.BackgroundImage = global::gizmorip4.Properties.Resources.header_right;
            this.panelHeaderRight.Location = new System.Drawing.Point(908, 0);
            this.panelHeaderRight.Name = "panelHeaderRight";
            this.panelHeaderRight.Size = new System.Drawing.Size(25, 50);
            this.panelHeaderRight.TabIndex = 1;
            // 
            // photosPanel1
            // 
            this.photosPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.photosPanel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.photosPanel1.CurrentImageAlbum = null;
            this.photosPanel1.Location = new System.Drawing.Point(230, 51);
            this.photosPanel1.Name = "photosPanel1";
            this.photosPanel1.Size = new System.Drawing.Size(698, 413);
            this.photosPanel1.TabIndex = 6;
            // 
            // musicPanel1
            // 
            this.musicPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.musicPanel1.Location = new System.Drawing.Point(230, 51);
            this.musicPanel1.Name = "musicPanel1";
            this.musicPanel1.SelectedIPod = null;
            this.musicPanel1.Size = new System.Drawing.Size(698, 413);
            this.musicPanel1.TabIndex = 6;
            // 
            // devicePanel1
            // 
            this.devicePanel1.AlbumArtwork = null;
            this.devicePanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.devicePanel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.devicePanel1.IsPaused = false;
            this.devicePanel1.IsPlaying = false;
            this.devicePanel1.Location = new System.Drawing.Point(0, 78);
            this.devicePanel1.Name = "devicePanel1";
            this.devicePanel1.Position = ((uint)(0u));
            this.devicePanel1.SelectedIpod = null;
            this.devicePanel1.Size = new System.Drawing.Size(228, 410);
            this.devicePanel1.TabIndex = 5;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(933, 551);
            this.Controls.Add(this.lblStatusMessage);
            this.Controls.Add(this.StatusImage);
            this.Controls.Add(this.photosPanel1);
            this.Controls.Add(this.musicPanel1);
            this.Controls.Add(this.devicePanel1);
            this.Controls.Add(this.panelHeaderMiddle);
            this.Controls.Add(this.panelFooterMiddle);
            this.Controls.Add(this.panelFooterRight);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panelFooterLeft);
            this.Controls.Add(this.panelHeaderLeft);
            this.Controls.Add(this.panelHeaderRight);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "GizmoRip";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panelHeaderMiddle.ResumeLayout(false);
            this.panelFooterMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelFooterLeft.ResumeLayout(false);
            this.marqueeLabelPanel.ResumeLayout(false);
            this.marqueeLabelPanel.PerformLayout();
            this.panelHeaderLeft.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
