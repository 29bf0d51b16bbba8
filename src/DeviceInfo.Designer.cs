namespace gizmorip4
{
    partial class DeviceInfo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.deviceName = new System.Windows.Forms.Label();
            this.deviceType = new System.Windows.Forms.Label();
            this.deviceSerialNumber = new System.Windows.Forms.Label();
            this.deviceVersion = new System.Windows.Forms.Label();
            this.deviceCapacity = new System.Windows.Forms.Label();
            this.deviceInfoPanel = new System.Windows.Forms.Panel();
            this.PlaylistCount = new System.Windows.Forms.Label();
            this.FileCount = new System.Windows.Forms.Label();
            this.btnRestoreAllTracks = new System.Windows.Forms.Panel();
            this.deviceCapacityBar = new System.Windows.Forms.PictureBox();
            this.picDeviceType = new System.Windows.Forms.PictureBox();
            this.deviceCapacityBackground = new System.Windows.Forms.PictureBox();
            this.unlockText = new System.Windows.Forms.Label();
            this.deviceInfoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceCapacityBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDeviceType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceCapacityBackground)).BeginInit();
            this.SuspendLayout();
            // 
            // deviceName
            // 
            this.deviceName.AutoSize = true;
            this.deviceName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deviceName.Location = new System.Drawing.Point(9, 11);
            this.deviceName.Name = "deviceName";
            this.deviceName.Size = new System.Drawing.Size(130, 24);
            this.deviceName.TabIndex = 1;
            this.deviceName.Text = "device name";
            // 
            // deviceType
            // 
            this.deviceType.AutoSize = true;
            this.deviceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deviceType.Location = new System.Drawing.Point(52, 50);
            this.deviceType.Name = "deviceType";
            this.deviceType.Size = new System.Drawing.Size(89, 16);
            this.deviceType.TabIndex = 1;
            this.deviceType.Text = "device type";
            // 
            // deviceSerialNumber
            // 
            this.deviceSerialNumber.AutoSize = true;
            this.deviceSerialNumber.Location = new System.Drawing.Point(52, 73);
            this.deviceSerialNumber.Name = "deviceSerialNumber";
            this.deviceSerialNumber.Size = new System.Drawing.Size(104, 13);
            this.deviceSerialNumber.TabIndex = 1;
            this.deviceSerialNumber.Text = "device serial number";
            // 
            // deviceVersion
            // 
            this.deviceVersion.AutoSize = true;
            this.deviceVersion.Location = new System.Drawing.Point(52, 86);
            this.deviceVersion.Name = "deviceVersion";
            this.deviceVersion.Size = new System.Drawing.Size(76, 13);
            this.deviceVersion.TabIndex = 1;
            this.deviceVersion.Text = "device version";
            // 
            // deviceCapacity
            // 
            this.deviceCapacity.AutoSize = true;
            this.deviceCapacity.Location = new System.Drawing.Point(13, 136);
            this.deviceCapacity.Name = "deviceCapacity";
            this.deviceCapacity.Size = new System.Drawing.Size(82, 13);
            this.deviceCapacity.TabIndex = 1;
            this.deviceCapacity.Text = "device capacity";
            // 
            // deviceInfoPanel
            // 
            this.deviceInfoPanel.Controls.Add(this.btnRestoreAllTracks);
            this.deviceInfoPanel.Controls.Add(this.deviceSerialNumber);
            this.deviceInfoPanel.Controls.Add(this.deviceCapacityBar);
            this.deviceInfoPanel.Controls.Add(this.picDeviceType);
            this.deviceInfoPanel.Controls.Add(this.deviceCapacityBackground);
            this.deviceInfoPanel.Controls.Add(this.deviceName);
            this.deviceInfoPanel.Controls.Add(this.deviceCapacity);
            this.deviceInfoPanel.Controls.Add(this.deviceType);
            this.deviceInfoPanel.Controls.Add(this.PlaylistCount);
            this.deviceInfoPanel.Controls.Add(this.FileCount);
            this.deviceInfoPanel.Controls.Add(this.deviceVersion);
            this.deviceInfoPanel.Location = new System.Drawing.Point(16, 54);
            this.deviceInfoPanel.Name = "deviceInfoPanel";
            this.deviceInfoPanel.Size = new System.Drawing.Size(337, 266);
            this.deviceInfoPanel.TabIndex = 3;
            // 
            // PlaylistCount
            // 
            this.PlaylistCount.AutoSize = true;
            this.PlaylistCount.Location = new System.Drawing.Point(13, 194);
            this.PlaylistCount.Name = "PlaylistCount";
            this.PlaylistCount.Size = new System.Drawing.Size(31, 13);
            this.PlaylistCount.TabIndex = 1;
            this.PlaylistCount.Text = "Files:";
            // 
            // FileCount
            // 
            this.FileCount.AutoSize = true;
            this.FileCount.Location = new System.Drawing.Point(13, 177);
            this.FileCount.Name = "FileCount";
            this.FileCount.Size = new System.Drawing.Size(47, 13);
            this.FileCount.TabIndex = 1;
            this.FileCount.Text = "Playlists:";
            // 
            // btnRestoreAllTracks
            // 
            this.btnRestoreAllTracks.BackgroundImage = global::gizmorip4.Properties.Resources.restore_all_tracks;
            this.btnRestoreAllTracks.Location = new System.Drawing.Point(16, 228);
            this.btnRestoreAllTracks.Name = "btnRestoreAllTracks";
            this.btnRestoreAllTracks.Size = new System.Drawing.Size(200, 35);
            this.btnRestoreAllTracks.TabIndex = 3;
            this.btnRestoreAllTracks.MouseLeave += new System.EventHandler(this.btnRestoreAllTracks_MouseLeave);
            this.btnRestoreAllTracks.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnRestoreAllTracks_MouseDown);
            this.btnRestoreAllTracks.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRestoreAllTracks_MouseUp);
            this.btnRestoreAllTracks.MouseEnter += new System.EventHandler(this.btnRestoreAllTracks_MouseEnter);
            // 
            // deviceCapacityBar
            // 
            this.deviceCapacityBar.BackgroundImage = global::gizmorip4.Properties.Resources.device_bar_full;
            this.deviceCapacityBar.Location = new System.Drawing.Point(16, 152);
            this.deviceCapacityBar.Name = "deviceCapacityBar";
            this.deviceCapacityBar.Size = new System.Drawing.Size(241, 14);
            this.deviceCapacityBar.TabIndex = 2;
            this.deviceCapacityBar.TabStop = false;
            // 
            // picDeviceType
            // 
            this.picDeviceType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picDeviceType.Location = new System.Drawing.Point(13, 50);
            this.picDeviceType.Name = "picDeviceType";
            this.picDeviceType.Size = new System.Drawing.Size(36, 60);
            this.picDeviceType.TabIndex = 0;
            this.picDeviceType.TabStop = false;
            // 
            // deviceCapacityBackground
            // 
            this.deviceCapacityBackground.BackgroundImage = global::gizmorip4.Properties.Resources.device_bar_empty;
            this.deviceCapacityBackground.Location = new System.Drawing.Point(16, 152);
            this.deviceCapacityBackground.Name = "deviceCapacityBackground";
            this.deviceCapacityBackground.Size = new System.Drawing.Size(241, 14);
            this.deviceCapacityBackground.TabIndex = 2;
            this.deviceCapacityBackground.TabStop = false;
            // 
            // unlockText
            // 
            this.unlockText.AutoSize = true;
            this.unlockText.Location = new System.Drawing.Point(106, 377);
            this.unlockText.Name = "unlockText";
            this.unlockText.Size = new System.Drawing.Size(167, 13);
            this.unlockText.TabIndex = 1;
            this.unlockText.Text = "(Make sure your iPod is unlocked)";
            // 
            // DeviceInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.deviceInfoPanel);
            this.Controls.Add(this.unlockText);
            this.Name = "DeviceInfo";
            this.Size = new System.Drawing.Size(376, 400);
            this.deviceInfoPanel.ResumeLayout(false);
            this.deviceInfoPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceCapacityBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDeviceType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceCapacityBackground)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox picDeviceType;
        private System.Windows.Forms.Label deviceName;
        private System.Windows.Forms.Label deviceType;
        private System.Windows.Forms.PictureBox deviceCapacityBackground;
        private System.Windows.Forms.PictureBox deviceCapacityBar;
        private System.Windows.Forms.Label deviceSerialNumber;
        private System.Windows.Forms.Label deviceVersion;
        private System.Windows.Forms.Label deviceCapacity;
        private System.Windows.Forms.Panel deviceInfoPanel;
        private System.Windows.Forms.Panel btnRestoreAllTracks;
        private System.Windows.Forms.Label PlaylistCount;
        private System.Windows.Forms.Label FileCount;
        private System.Windows.Forms.Label unlockText;
    }
}
