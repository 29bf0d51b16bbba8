/*
 * Wraps the device list, a playlist list, a photo-album list with its own scrollbar, the artwork
 * box and a media player control in one panel, and re-raises their changes as the panel's own
 * events so the owning form need not touch the child controls. A device selection is reported only
 * when it differs from the device remembered in _selectedIpod, while playlist and album selection
 * changes pass straight through. The playlist list and the album list share one rectangle, and
 * ShowPlaylists or ShowPhotoAlbums decides which is visible. Playback starts in OpenMovie, which
 * loads a file, raises EndTimeChanged, plays it and starts a 250 ms timer whose ticks raise
 * PlayingStateChanged whenever IsPlaying changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QTOControlLib;
using SharePodLib;
using SharePodLib.Parsers.Artwork;
using SharePodLib.Parsers.iTunesDB;

namespace gizmorip4
{
    /// <summary>
    /// The left-hand panel: the connected devices, the selected device's playlists or photo
    /// albums, the artwork box, and the player that plays tracks.
    /// </summary>
    public class DevicePanel : UserControl
    {
        public EventLog eventLog;
        public PictureBox albumArtwork;
        private ListBox deviceList;
        private ListBox playlistList;
        private AlbumListBox albumListBox;
        private CustomVerticalScrollbar albumScrollbar;
        /// <summary>
        /// Both exist as soon as the panel does, but the timer only starts in OpenMovie, so no
        /// ticks arrive before a track is loaded.
        /// </summary>
        private QTControl player = new QTControl();
        private Timer playbackTimer = new Timer();
        /// <summary>
        /// The device last reported through SelectedIndexChanged; comparing the list's selection
        /// against it suppresses repeat events for the same object.
        /// </summary>
        private IPod _selectedIpod;
        /// <summary>
        /// Set by PauseMovie and cleared by PlayMovie; IsPlaying counts a paused track as still
        /// playing.
        /// </summary>
        private bool _paused = false;
        /// <summary>
        /// The IsPlaying value seen by the last checkPlayingState call; starting false makes the
        /// first play raise PlayingStateChanged.
        /// </summary>
        private bool _wasPlaying = false;

        /// <summary>Raised when another device is selected; never for an empty selection.</summary>
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedPlaylistIndexChanged;
        public event EventHandler SelectedImageAlbumIndexChanged;
        /// <summary>Raised when playback starts or stops, the end of a track included.</summary>
        public event EventHandler PlayingStateChanged;
        /// <summary>Raised when a new track is loaded.</summary>
        public event EventHandler EndTimeChanged;

        public DevicePanel()
        {
            InitializeComponent();
            albumListBox.SelectedImageAlbumIndexChanged += new EventHandler(albumListBox_SelectedImageAlbumIndexChanged);
            albumScrollbar.ScrollPositionChanged += new EventHandler(albumScrollbar_ScrollPositionChanged);
            // Four checks a second, so the end of a track is noticed up to 250 ms late.
            playbackTimer.Interval = 250;
            playbackTimer.Tick += new EventHandler(playbackTimer_Tick);
        }

        private void InitializeComponent()
        {
            this.deviceList = new ListBox();
            this.playlistList = new ListBox();
            this.albumListBox = new AlbumListBox();
            this.albumScrollbar = new CustomVerticalScrollbar();
            this.albumArtwork = new PictureBox();
            this.SuspendLayout();
            this.deviceList.BorderStyle = BorderStyle.None;
            this.deviceList.BackColor = Color.WhiteSmoke;
            this.deviceList.Location = new Point(4, 4);
            this.deviceList.Name = "deviceList";
            this.deviceList.Size = new Size(220, 56);
            this.deviceList.SelectedIndexChanged += new EventHandler(this.deviceList_SelectedIndexChanged);
            this.playlistList.BorderStyle = BorderStyle.None;
            this.playlistList.BackColor = Color.WhiteSmoke;
            this.playlistList.Location = new Point(4, 64);
            this.playlistList.Name = "playlistList";
            this.playlistList.SelectionMode = SelectionMode.MultiExtended;
            this.playlistList.Size = new Size(220, 150);
            this.playlistList.SelectedIndexChanged += new EventHandler(this.playlistList_SelectedIndexChanged);
            this.albumListBox.Location = new Point(4, 64);
            this.albumListBox.Name = "albumListBox";
            this.albumListBox.Size = new Size(206, 150);
            this.albumListBox.Visible = false;
            this.albumScrollbar.BackColor = Color.WhiteSmoke;
            this.albumScrollbar.Location = new Point(214, 64);
            this.albumScrollbar.Name = "albumScrollbar";
            this.albumScrollbar.Size = new Size(10, 150);
            this.albumScrollbar.Visible = false;
            this.albumArtwork.BackgroundImageLayout = ImageLayout.Zoom;
            this.albumArtwork.Location = new Point(14, 218);
            this.albumArtwork.Name = "albumArtwork";
            this.albumArtwork.Size = new Size(200, 188);
            this.BackColor = Color.WhiteSmoke;
            this.Controls.Add(this.deviceList);
            this.Controls.Add(this.playlistList);
            this.Controls.Add(this.albumListBox);
            this.Controls.Add(this.albumScrollbar);
            this.Controls.Add(this.albumArtwork);
            this.Name = "DevicePanel";
            this.Size = new Size(228, 410);
            this.ResumeLayout(false);
        }

        #region devices
        /// <summary>A device already listed under the same serial number is replaced, so a new
        /// search lists each device once.</summary>
        public void AddDeviceItem(IPod iPod)
        {
            // ToList copies the items first, because removing from deviceList.Items while
            // enumerating it directly would throw.
            foreach (IPod listed in deviceList.Items.Cast<IPod>().ToList())
            {
                // Matches by serial number rather than by reference, so a fresh IPod object for
                // the same device replaces the old entry: two searches that both find one device
                // leave one entry, the newer object.
                if (listed.DeviceInfo.SerialNumber == iPod.DeviceInfo.SerialNumber)
                {
                    deviceList.Items.Remove(listed);
                }
            }
            // Added at the end, so a replaced device moves to the bottom of the list.
            deviceList.Items.Add(iPod);
        }

        public void RemoveDeviceItem(IPod iPod)
        {
            deviceList.Items.Remove(iPod);
        }

        public int Count
        {
            get { return deviceList.Items.Count; }
        }

        public void SelectFirstDevice()
        {
            if (deviceList.Items.Count > 0)
            {
                // Setting SelectedIndex fires deviceList_SelectedIndexChanged, which raises
                // SelectedIndexChanged only if this device differs from the last one.
                deviceList.SelectedIndex = 0;
            }
        }

        public IPod SelectedIpod
        {
            get { return deviceList.SelectedItem as IPod; }
            set { deviceList.SelectedItem = value; }
        }

        private void deviceList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                IPod iPod = SelectedIpod;
                // Null when nothing is selected; selecting the same object again raises nothing.
                if (iPod != null && iPod != _selectedIpod)
                {
                    _selectedIpod = iPod;
                    if (SelectedIndexChanged != null)
                    {
                        SelectedIndexChanged(this, new EventArgs());
                    }
                }
            }
            catch (Exception ex) { if (eventLog != null) eventLog.WriteLog(ex.Message); }
        }
        #endregion

        #region playlists and albums
        public void ClearPlaylists()
        {
            playlistList.Items.Clear();
        }

        public void AddPlaylistItems(List<Playlist> playlists)
        {
            // Items are shown through each Playlist's ToString, since no display member is set.
            playlistList.Items.AddRange(playlists.ToArray());
        }

        public void SelectFirstPlaylist()
        {
            if (playlistList.Items.Count > 0)
            {
                // The list allows multiple selection, so earlier selections are cleared first to
                // leave only the first playlist selected.
                playlistList.ClearSelected();
                playlistList.SelectedIndex = 0;
            }
        }

        public Playlist SelectedPlaylist
        {
            // With several playlists selected this is just one of them; SelectedPlaylists returns
            // all.
            get { return playlistList.SelectedItem as Playlist; }
        }

        public List<Playlist> SelectedPlaylists
        {
            get { return playlistList.SelectedItems.Cast<Playlist>().ToList(); }
        }

        private void playlistList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectedPlaylistIndexChanged != null)
            {
                SelectedPlaylistIndexChanged(this, new EventArgs());
            }
        }

        public void ClearImageAlbums()
        {
            albumListBox.Clear();
            albumListBox.updateList();
        }

        public void AddPhotoAlbums(List<ImageAlbum> albums)
        {
            albumListBox.AddItems(albums);
        }

        public ImageAlbum SelectedImageAlbum
        {
            get { return albumListBox.SelectedImageAlbum; }
        }

        private void albumListBox_SelectedImageAlbumIndexChanged(object sender, EventArgs e)
        {
            if (SelectedImageAlbumIndexChanged != null)
            {
                SelectedImageAlbumIndexChanged(this, new EventArgs());
            }
        }

        private void albumScrollbar_ScrollPositionChanged(object sender, EventArgs e)
        {
            albumListBox.VerticalOffset = albumScrollbar.Position;
        }

        public void ShowPlaylists()
        {
            // The two lists share the location (4, 64), so one is hidden whenever the other shows;
            // the scrollbar belongs to the album list and follows it.
            playlistList.Visible = true;
            albumListBox.Visible = false;
            albumScrollbar.Visible = false;
        }

        public void ShowPhotoAlbums()
        {
            playlistList.Visible = false;
            albumListBox.Visible = true;
            albumScrollbar.Visible = true;
        }

        public Image AlbumArtwork
        {
            get { return albumArtwork.BackgroundImage; }
            set { albumArtwork.BackgroundImage = value; }
        }
        #endregion

        #region playback
        /// <summary>Loads the file and starts playing it; a missing file throws.</summary>
        public void OpenMovie(string path)
        {
            // Open runs before EndTimeChanged is raised so handlers that read EndTime see the new
            // track's duration.
            player.Open(path);
            if (EndTimeChanged != null)
            {
                EndTimeChanged(this, new EventArgs());
            }
            PlayMovie();
            // Called on every open; starting a timer that already runs leaves it running.
            playbackTimer.Start();
        }

        public void PlayMovie()
        {
            player.Play();
            _paused = false;
            // Checking at once informs PlayingStateChanged listeners without waiting for the next
            // tick.
            checkPlayingState();
        }

        public void PauseMovie()
        {
            player.Pause();
            _paused = true;
            checkPlayingState();
        }

        /// <summary>True while a track plays or is paused; false once it stopped or ended.</summary>
        public bool IsPlaying
        {
            // After PauseMovie the player reports not playing but _paused is true, so this stays
            // true and no change is raised; it falls to false when the track ends while not
            // paused.
            get { return player.IsPlaying || _paused; }
            set
            {
                // Unlike PlayMovie and PauseMovie, this setter leaves _paused as it is and does
                // not check the playing state.
                if (value)
                {
                    player.Play();
                }
                else
                {
                    player.Pause();
                }
            }
        }

        public bool IsPaused
        {
            get { return _paused; }
            set { _paused = value; }
        }

        /// <summary>The playback position in milliseconds; setting it seeks.</summary>
        public uint Position
        {
            get { return (uint)player.Time; }
            set { player.Time = (int)value; }
        }

        /// <summary>The loaded track's duration in milliseconds.</summary>
        public int EndTime
        {
            get { return player.Duration; }
        }

        /// <summary>0 to 100.</summary>
        public int Volume
        {
            get { return player.Volume; }
            set { player.Volume = value; }
        }

        private void playbackTimer_Tick(object sender, EventArgs e)
        {
            checkPlayingState();
        }

        /// <summary>Raises PlayingStateChanged when IsPlaying differs from its last value, which
        /// is how the end of a track is noticed.</summary>
        private void checkPlayingState()
        {
            bool playing = IsPlaying;
            if (playing != _wasPlaying)
            {
                // Storing the new value before raising the event means a handler that calls
                // PlayMovie or PauseMovie does not raise the same change a second time.
                _wasPlaying = playing;
                if (PlayingStateChanged != null)
                {
                    PlayingStateChanged(this, new EventArgs());
                }
            }
        }
        #endregion
    }
}
