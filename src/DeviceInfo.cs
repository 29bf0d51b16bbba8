/*
 * Shows either an attach-device background image or a panel of details about the connected device,
 * and hosts a restore button that raises RestoreAllTracks. Setting ShowInstructions swaps between
 * these two views. Setting IPod fills the panel from the device family, serial, version,
 * file-system sizes and track and playlist counts. Each update method re-invokes itself on the UI
 * thread when called from another thread, so these properties can be set from background work. The
 * button's image follows hover and press, and MouseLeave keeps it in the active look while
 * bRestoring is true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SharePodLib.Parsers.Artwork;
using iTunesLib;

using Microsoft.Win32;


using QTOControlLib;
using SharePodLib;
using SharePodLib.Parsers;




namespace gizmorip4
{
    public partial class DeviceInfo : UserControl
    {
        /// <summary>
        /// Starts as true, but the view only changes when ShowInstructions is set, because the
        /// constructor does not call updateInstructions.
        /// </summary>
        private bool bShowInstructions = true;

        public DeviceInfo()
        {
            InitializeComponent();
            // A transparent label lets the control's background image show behind it.
            unlockText.BackColor = Color.Transparent;
        }


        public bool ShowInstructions
        {
            get
            {
                return bShowInstructions;
            }

            set
            {
                bShowInstructions = value;
                updateInstructions();
            }
        }

        public delegate void updateInstructionsDelegate();
        public delegate void updateIPodInfoDelegate();
        public delegate void updateRestoreAllButtonDelegate();

        /// <summary>
        /// Setting this updates both flags. Setting it to false lets MouseLeave return the button
        /// to its normal image again.
        /// </summary>
        public bool ShowRestoring
        {
            get
            {
                return bShowRestoring;
            }

            set
            {
                bShowRestoring = value;
                bRestoring = value;
                updateRestoreAllButton();
            }
        }

        /// <summary>
        /// Decides which image updateRestoreAllButton shows.
        /// </summary>
        private bool bShowRestoring = false;

        /// <summary>
        /// Checked by MouseLeave. A click sets it to true, and only ShowRestoring clears it.
        /// </summary>
        private bool bRestoring = false;

        private IPod _iPod;

        public event EventHandler RestoreAllTracks;

        /// <summary>
        /// A null value is accepted, and the panel then keeps the text it already shows.
        /// </summary>
        public IPod IPod
        {
            get
            {
                return _iPod;
            }
            set
            {
                _iPod = value;
                updateIPodInfo();
            }
        }

        /// <summary>
        /// Shows the active image while bShowRestoring is true and the normal image otherwise,
        /// switching to the UI thread first if needed.
        /// </summary>
        private void updateRestoreAllButton()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new updateRestoreAllButtonDelegate(updateRestoreAllButton));
            }
            else
            {
                if (bShowRestoring)
                {
                    btnRestoreAllTracks.BackgroundImage = gizmorip4.Properties.Resources.restore_all_tracks_active;
                }
                else
                {
                    btnRestoreAllTracks.BackgroundImage = gizmorip4.Properties.Resources.restore_all_tracks;
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// With instructions on, shows the attach_device background and hides the details panel;
        /// with them off, clears the background and shows the panel.
        /// </summary>
        private void updateInstructions()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new updateInstructionsDelegate(updateInstructions));
            }
            else
            {
                if (bShowInstructions)
                {
                    this.BackgroundImage = Properties.Resources.attach_device;
                    deviceInfoPanel.Visible = false;
                }
                else
                {
                    this.BackgroundImage = null;
                    deviceInfoPanel.Visible = true;
                }
                this.Invalidate();
            }
        }

        private void updateIPodInfo()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new updateIPodInfoDelegate(updateIPodInfo));
            }
            else
            {
                if (_iPod != null)
                {
                    // Each family branch picks a picture and a label text. The Unknown family and
                    // any family not matched here both fall back to the classic image and append
                    // FamilyId to the text.
                    if (_iPod.DeviceInfo.Family == IPodFamily.IPhone_ITouch1G)
                    {
                        picDeviceType.BackgroundImage = gizmorip4.Properties.Resources.IPhone_ITouch;
                        deviceType.Text = "iPhone/iPod Touch";
                    }
                    else if (_iPod.DeviceInfo.Family == IPodFamily.IPod_Touch2G)
                    {
                        picDeviceType.BackgroundImage = gizmorip4.Properties.Resources.IPhone_ITouch;
                        deviceType.Text = "iPod Touch (2nd generation)";
                    }
                    else if (_iPod.DeviceInfo.Family == IPodFamily.IPod_Touch3G)
                    {
                        picDeviceType.BackgroundImage = gizmorip4.Properties.Resources.IPhone_ITouch;
                        deviceType.Text = "iPod Touch (3rd generation)";
                    }
                    else if (_iPod.DeviceInfo.Family == IPodFamily.iPodClassic)
                    {
                        picDeviceType.BackgroundImage = gizmorip4.Properties.Resources.iPod_Classic;
                        deviceType.Text = "iPod Classic";
                    }
                    else if (_iPod.DeviceInfo.Family == IPodFamily.iPod_1G2G)
                    {
                        picDeviceType.BackgroundImage = gizmorip4.Properties.Resources.iPod_Gen1_Gen2;
                        deviceType.Text = "iPod (1st/2nd generation)";
                    }
                    else if (_iPod.DeviceInfo.Family == IPodFamily.iPod_3G)
                    {
                        picDeviceType.BackgroundImage = gizmorip4.Properties.Resources.iPod_Gen3;
                        deviceType.Text = "iPod (3rd generation)";
                    }
                    else if (_iPod.DeviceInfo.Family == IPodFamily.iPod_4G)
                    {
                        picDeviceType.BackgroundImage = gizmorip4.Properties.Resources.iPod_Gen4;
                        deviceType.Text = "iPod (4th generation)";
                    }
                    else if (_iPod.DeviceInfo.Family == IPodFamily.iPod_5G)
                    {
                        picDeviceType.BackgroundImage = gizmorip4.Properties.Resources.iPod_Gen4;
                        deviceType.Text = "iPod (4th generation)";
                    }
                    else if (_iPod.DeviceInfo.Family == IPodFamily.iPod_6G)
                    {
                        picDeviceType.BackgroundImage = Properties.Resources.iPod_Gen5;
                        deviceType.Text = "iPod (5th generation)";
                    }
                    else if (_iPod.DeviceInfo.Family == IPodFamily.iPodMini)
                    {
                        picDeviceType.BackgroundImage = gizmorip4.Properties.Resources.iPod_Mini;
                        deviceType.Text = "iPod Mini";
                    }
                    else if (_iPod.DeviceInfo.Family == IPodFamily.iPodNano1G)
                    {
                        picDeviceType.BackgroundImage = gizmorip4.Properties.Resources.iPod_Nano_Gen1;
                        deviceType.Text = "iPod Nano (1st generation)";
                    }
                    else if (_iPod.DeviceInfo.Family == IPodFamily.iPodNano2G)
                    {
                        picDeviceType.BackgroundImage = gizmorip4.Properties.Resources.iPod_Nano_Gen2;
                        deviceType.Text = "iPod Nano (2nd generation)";
                    }
                    else if (_iPod.DeviceInfo.Family == IPodFamily.iPodNano3G)
                    {
                        picDeviceType.BackgroundImage = gizmorip4.Properties.Resources.iPod_Nano_Gen3;
                        deviceType.Text = "iPod Nano (3rd generation)";
                    }
                    else if (_iPod.DeviceInfo.Family == IPodFamily.iPodNano4G)
                    {
                        picDeviceType.BackgroundImage = gizmorip4.Properties.Resources.iPod_Nano_Gen4;
                        deviceType.Text = "iPod Nano (4th generation)";
                    }
                    else if (_iPod.DeviceInfo.Family == IPodFamily.iPodNano5G)
                    {
                        picDeviceType.BackgroundImage = gizmorip4.Properties.Resources.iPod_Nano_Gen5;
                        deviceType.Text = "iPod Nano (5th generation)";
                    }
                    else if (_iPod.DeviceInfo.Family == IPodFamily.iPodShuffle1G)
                    {
                        picDeviceType.BackgroundImage = gizmorip4.Properties.Resources.iPod_Shuffle_Gen1;
                        deviceType.Text = "iPod Shuffle (1st generation)";
                    }
                    else if (_iPod.DeviceInfo.Family == IPodFamily.iPodShuffle2G)
                    {
                        picDeviceType.BackgroundImage = gizmorip4.Properties.Resources.iPod_Shuffle_Gen2;
                        deviceType.Text = "iPod Shuffle (2nd generation)";
                    }
                    else if (_iPod.DeviceInfo.Family == IPodFamily.iPodShuffle3G)
                    {
                        picDeviceType.BackgroundImage = gizmorip4.Properties.Resources.iPod_Shuffle_Gen3;
                        deviceType.Text = "iPod Shuffle (3rd generation)";
                    }
                    else if (_iPod.DeviceInfo.Family == IPodFamily.Unknown)
                    {
                        picDeviceType.BackgroundImage = gizmorip4.Properties.Resources.iPod_Classic;
                        deviceType.Text = "iPod Unknown: " + IPod.DeviceInfo.FamilyId;
                    }
                    else
                    {
                        picDeviceType.BackgroundImage = gizmorip4.Properties.Resources.iPod_Classic;
                        deviceType.Text = "iPod Unknown: " + IPod.DeviceInfo.FamilyId;
                    }

                    deviceName.Text = _iPod.ToString();

                    deviceSerialNumber.Text = _iPod.DeviceInfo.SerialNumber;
                    deviceVersion.Text = _iPod.DeviceInfo.Version;

                    // 1048576 bytes is one MiB. The integer division truncates, so sizes are in
                    // whole MiB before conversion.
                    int totalsizeMB = Convert.ToInt32(_iPod.FileSystem.TotalSize / 1048576);
                    int availablesizeMB = Convert.ToInt32(_iPod.FileSystem.AvailableFreeSpace / 1048576);

                    // Gives the used fraction. For example, 2000 MiB free of 8000 gives 1 - 0.25 =
                    // 0.75, and the bar width becomes Convert.ToInt32(0.75 * 241) = 181 pixels
                    // over the empty-bar image.
                    double percentage = 1 - (Convert.ToDouble(availablesizeMB) / totalsizeMB);

                    deviceCapacityBar.Width = Convert.ToInt32(percentage * deviceCapacityBackground.Width);
                    
                    // The text is built from the exact byte counts through the SharePodLib helper,
                    // not from the truncated MiB values used for the bar.
                    deviceCapacity.Text = String.Format("{0} / {1} Available", SharePodLib.Parsers.Helpers.GetFileSizeString(_iPod.FileSystem.AvailableFreeSpace, 0),
                                                                                SharePodLib.Parsers.Helpers.GetFileSizeString(_iPod.FileSystem.TotalSize, 0));

                    FileCount.Text = "Tracks: " + _iPod.Tracks.Count;
                    PlaylistCount.Text = "Playlists: " + _iPod.Playlists.Count;
                }
            }
        }


        /// <summary>
        /// Releasing the button switches it to the active image, sets bRestoring so MouseLeave will
        /// not reset it, and then raises RestoreAllTracks.
        /// </summary>
        private void btnRestoreAllTracks_MouseUp(object sender, MouseEventArgs e)
        {
            btnRestoreAllTracks.BackgroundImage = gizmorip4.Properties.Resources.restore_all_tracks_active;
            this.Invalidate();

            bRestoring = true;

            signalRestoreAllTracks();
        }

        /// <summary>
        /// The hover image is set even during a restore; only MouseLeave checks bRestoring.
        /// </summary>
        private void btnRestoreAllTracks_MouseEnter(object sender, EventArgs e)
        {
            btnRestoreAllTracks.BackgroundImage = gizmorip4.Properties.Resources.restore_all_tracks_hover;
        }

        private void btnRestoreAllTracks_MouseLeave(object sender, EventArgs e)
        {
            if (!bRestoring)
            {
                btnRestoreAllTracks.BackgroundImage = gizmorip4.Properties.Resources.restore_all_tracks;
            }
        }

        /// <summary>
        /// Handlers run synchronously on the thread that handled the mouse event.
        /// </summary>
        private void signalRestoreAllTracks()
        {
            if (RestoreAllTracks != null)
            {
                RestoreAllTracks(this, new EventArgs());
            }
        }

        /// <summary>
        /// Shows the pressed look. The event itself is only raised on MouseUp.
        /// </summary>
        private void btnRestoreAllTracks_MouseDown(object sender, MouseEventArgs e)
        {
            btnRestoreAllTracks.BackgroundImage = gizmorip4.Properties.Resources.restore_all_tracks_active;
        }

    }
}
