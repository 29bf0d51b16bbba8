/*
 * Finds connected iPods through SharePodLib and shows their playlists, tracks and photo albums in
 * the device, music and photo panels. It plays tracks and exports music or photos to local
 * folders, and after a music export it can copy play counts, ratings and comments into the iTunes
 * library through COM. Device search, photo export, music copy, iTunes start-up and metadata
 * recovery each run on their own thread; results reach the window through Invoke or the
 * self-reinvoking setters such as SetStatusMessage. The chosen device lives in _iPod, set and
 * locked when devicePanel1 changes selection and saved and released when another is chosen or the
 * form closes. Because the window has no border, the header and footer panels' mouse handlers move
 * and resize it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using SharePodLib;
using System.Runtime.InteropServices;
using SharePodLib.Export;
using SharePodLib.Parsers.iTunesDB;
using SharePodLib.Parsers.Artwork;
using System.IO;
using Microsoft.Win32;
using iTunesLib;
using gizmorip4;
using SharePodLib.Exceptions;

namespace gizmorip4
{
    /// <summary>
    /// Represents the main application window for GizmoRip.
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// One log window shared by the whole form. The constructor hands the same instance to
        /// musicPanel1, photosPanel1 and devicePanel1, so all their messages land in one place;
        /// clicking either status label or the Show Event Log menu item makes it visible.
        /// </summary>
        private EventLog eventLog = new EventLog();
        /// <summary>
        /// Left vertical line panel for custom window border.
        /// </summary>
        private System.Windows.Forms.Panel leftLine = new System.Windows.Forms.Panel();
        /// <summary>
        /// Right vertical line panel for custom window border.
        /// </summary>
        private System.Windows.Forms.Panel rightLine = new System.Windows.Forms.Panel();
        /// <summary>
        /// List of detected iPod devices.
        /// </summary>
        private List<IPod> _iPods;
        /// <summary>
        /// The currently selected iPod device.
        /// </summary>
        public IPod _iPod;
        /// <summary>
        /// Set by StartPhotoRecover before each photo export. openOutputMusicFolder opens it only
        /// while the photos tab is active and the string is non-empty, so it does nothing before
        /// the first photo export.
        /// </summary>
        private string outputPhotoFolder="";
        /// <summary>
        /// Copied from _exportDirectory by StartMusicRecoverThread. openOutputMusicFolder opens it
        /// when neither the photos nor the preferences tab is active.
        /// </summary>
        private string outputMusicFolder="";
        /// <summary>
        /// The iTunes application instance for library import.
        /// </summary>
        private iTunesApp itunes;
        /// <summary>
        /// True if only selected tracks should be recovered.
        /// </summary>
        private bool onlySelectedTracks = false;
        /// <summary>
        /// True if the preferences panel is currently active.
        /// </summary>
        private bool preferencesPanelActive = false;
        /// <summary>
        /// True if the photos panel is currently active.
        /// </summary>
        private bool photosPanelActive = false;
        /// <summary>
        /// True if photo export is currently in progress.
        /// </summary>
        private bool exportingPhotos = false;
        /// <summary>
        /// Playlists chosen for the current music export. StartMusicRecover fills it, and
        /// StartMetadataRecover reads it to build its key list. Exporter_Completed clears it only
        /// after StartMetadataRecover has copied the tracks out.
        /// </summary>
        private List<SharePodLib.Parsers.iTunesDB.Playlist> selectedPlaylists = new List<SharePodLib.Parsers.iTunesDB.Playlist>();
        /// <summary>
        /// Polls playback state four times a second (Interval 250 ms) in timer1_Tick. It is started
        /// by the play, back and forward handlers, by PlaySelectedTrack, and when devicePanel1
        /// reports that playing began.
        /// </summary>
        private System.Windows.Forms.Timer timer1 = new System.Windows.Forms.Timer();
        /// <summary>
        /// Checks the saved registration through isValidSavedCode in checkForRegistrationCode.
        /// </summary>
        private RegistrationCode regcode = new RegistrationCode();
        /// <summary>
        /// Refreshed by checkForRegistrationCode. While false, Exporter_ProgressEvent lets nine
        /// tracks through and shows the registration form on the tenth progress event, stopping the
        /// copy if the code is still not valid after that.
        /// </summary>
        private bool bValidCodeFound = false;
        /// <summary>
        /// Maps a device-relative track path to a local copy, so a track copied once for artwork or
        /// playback is reused. GetTempPath returns null when no copy has been made yet.
        /// </summary>
        private TempFiles temp_files = new TempFiles();
        /// <summary>
        /// Created with the form but only added to Controls and positioned in setupDeviceInfoPanel.
        /// </summary>
        private DeviceInfo deviceInfo1 = new DeviceInfo();
        /// <summary>
        /// Has two meanings. During a move it holds the press point inside the header panel (e.X,
        /// e.Y). During a resize it holds the pointer's screen position at the press. Mouse up sets
        /// it to (-1, -1).
        /// </summary>
        private Point clickPoint = new Point();
        /// <summary>
        /// Form size captured when a resize drag starts; the drag adds the pointer's travel to
        /// these values. Both stay -1 until the first resize.
        /// </summary>
        private int originalWidth = -1;
        private int originalHeight = -1;
        /// <summary>
        /// Recomputed as Width - 100 whenever a resize changes the width, when a resize ends, and
        /// in updateForm.
        /// </summary>
        private int widthOffset = 646;
        private int heightOffset = 24;
        /// <summary>
        /// Drag mode flags. A mouse down sets one of them and mouse up clears both; MouseMove acts
        /// only on the one that is set.
        /// </summary>
        private bool bMoving=false;
        private bool bGrowing=false;
        /// <summary>
        /// Becomes true in Configure once the device events are attached and listening has started,
        /// just before the first search.
        /// </summary>
        public bool Configured = false;
        /// <summary>
        /// Background thread for device search.
        /// </summary>
        private Thread searchThread = null;
        /// <summary>
        /// Folder the current music export writes to, chosen by StartMusicRecoverThread and passed
        /// to the completion dialog.
        /// </summary>
        private string _exportDirectory = "";
        /// <summary>
        /// While non-null, timer1_Tick leaves the scrubber alone, because the scrubber shows export
        /// progress instead of playback position.
        /// </summary>
        private IPodFileExporter _exporter=null;
        /// <summary>
        /// Read from settings at the start of each music export. True maps to UseNormalNaming,
        /// false to AppendFileIndex.
        /// </summary>
        public bool ignoreExistingFiles = true;
        /// <summary>
        /// Number of tracks processed.
        /// </summary>
        public int tracksProcessed = 0;
        private System.Windows.Forms.Timer timer2;
        /// <summary>
        /// Counts timer2 ticks; timer2_Tick shows it after the iTunes version and adds one on every
        /// tick.
        /// </summary>
        private int iTunesWaitTicks;
        //Used for the delegate override
        public delegate void SetStatusMessageDelegate(String input);
        /// <summary>
        /// Used with Invoke so the method can call itself again on the UI thread when reached from
        /// a worker or device-listener thread.
        /// </summary>
        public delegate void addDeviceListItemDelegate(IPod target);
        public delegate void removeDeviceListItemDelegate(IPod target);
        public delegate void setProgressStatusMessageDelegate(String val);
        public delegate void setRipButtonActiveDelegate(bool flag);
		/// <summary>
		/// Tracks whose metadata goes to iTunes, each with a TrackKey made of title, album, artist
		/// and length joined with no separator. The selected-tracks path replaces the list, while
		/// the playlist paths add to it and skip keys it already holds.
		/// </summary>
		private GTrackList selectedMetaDataTracks = new GTrackList();
        /// <summary>
        /// Forces an immediate repaint of the window.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool UpdateWindow(IntPtr hWnd);
        /// <summary>
        /// Reset to 0 by StartMusicRecoverThread before each copy. It drives the scrubber position,
        /// the percent shown, and the unregistered limit in Exporter_ProgressEvent.
        /// </summary>
        private int track_counter = 0;
        /// <summary>
        /// Set when the user stops a run or declines the warning box. Exporter_Completed skips
        /// metadata recovery while it is true.
        /// </summary>
        private bool bCanceled = false;

        /// <summary>
        /// Initializes a new instance of the Form1 class and sets up the main application window.
        /// </summary>
        public Form1()
        {
            // Must run first, because every step below uses controls created here.
            InitializeComponent();
            try
            {
                // With no border, the window has no system title bar or sizing frame. The header
                // panels (through setMouseHandlers) and panelFooterRight's handlers provide moving
                // and resizing instead.
                this.FormBorderStyle = FormBorderStyle.None;
                // Pixels of exactly this color in the form become see-through.
                this.TransparencyKey = Color.FromArgb(255, 0, 220);
                // Lets the footer background image show behind the progress text instead of the
                // black set in the designer.
                lblProgressStatus.BackColor = Color.Transparent;
                marqueeLabelPanel.BackColor = Color.Transparent;
                // The three header panels act as drag handles for moving the window.
                setMouseHandlers(this.panelHeaderLeft);
                setMouseHandlers(this.panelHeaderMiddle);
                setMouseHandlers(this.panelHeaderRight);
                devicePanel1.SelectedIndexChanged += new EventHandler(devicePanel1_SelectedIndexChanged);
                devicePanel1.SelectedPlaylistIndexChanged += new EventHandler(devicePanel1_SelectedPlaylistIndexChanged);
                devicePanel1.SelectedImageAlbumIndexChanged += new EventHandler(devicePanel1_SelectedImageAlbumIndexChanged);
                musicPanel1.SelectedIndexChanged += new EventHandler(musicPanel1_SelectedIndexChanged);
                musicPanel1.PlaySelectedTrack += new EventHandler(musicPanel1_PlaySelectedTrack);
                musicPanel1.RecoverSelectedTracks += new EventHandler(musicPanel1_RecoverSelectedTracks);
                musicPanel1.RecoverSelectedPlaylists += new EventHandler(musicPanel1_RecoverSelectedPlaylists);
                // All three panels share this form's log instance.
                musicPanel1.eventLog = eventLog;
                photosPanel1.eventLog = eventLog;
                photosPanel1.SelectedImageChanged += new EventHandler(photosPanel1_SelectedImageChanged);
                // addLines and addToolbarLines take their sizes from Height, Width, menuStrip1 and
                // musicPanel1, so they need InitializeComponent's layout to be in place.
                addLines();
                addToolbarLines();
                // Configure attaches device events, starts listening with this form's handle and
                // launches the first background search. Any exception it raises is caught inside
                // it, so the rest of the constructor still runs.
                Configure();
                musicControls1.PlayButtonPressed += new EventHandler(musicControls1_PlayButtonPressed);
                musicControls1.PauseButtonPressed += new EventHandler(musicControls1_PauseButtonPressed);
                musicControls1.ForwardButtonPressed += new EventHandler(musicControls1_ForwardButtonPressed);
                musicControls1.BackButtonPressed += new EventHandler(musicControls1_BackButtonPressed);
                volumeControl1.VolumeChanged += new EventHandler(volumeControl1_VolumeChanged);
                volumeControl1.Volume = 50;
                scrubberControl1.PositionChanged += new EventHandler(scrubberControl1_PositionChanged);
                devicePanel1.PlayingStateChanged += new EventHandler(devicePanel1_PlayingStateChanged);
                devicePanel1.EndTimeChanged += new EventHandler(devicePanel1_EndTimeChanged);
                devicePanel1.eventLog = eventLog;
                // 250 ms, so the playback display refreshes four times a second once started.
                timer1.Interval = 250;
                timer1.Tick += new EventHandler(timer1_Tick);
                // Adds deviceInfo1 to Controls before activateDevicePanel makes it the visible
                // content view.
                setupDeviceInfoPanel();
                // Hides the Register menu item when a valid saved code is found.
                checkForRegistrationCode();
                activateDevicePanel();
            }
            catch (Exception ex)
            {
                // An exception here ends the remaining setup steps after the failing one; it is
                // only logged.
                if (eventLog != null)
                {
                    eventLog.WriteLog(ex.Message);
                }
            }
        }

        /// <summary>
        /// Runs the selected-playlists export, the same path as File &gt; Recover Selected
        /// Playlists: onlySelected false, allPlaylists false.
        /// </summary>
        private void musicPanel1_RecoverSelectedPlaylists(object sender, EventArgs e)
        {
            try
            {
                //recuperar todas las canciones de la lista seleccionada
                StartMusicRecover(false, false);

            }
            catch (Exception ex)
            {
                if (eventLog != null)
                    eventLog.WriteLog(ex.Message);
            }
        }

        /// <summary>
        /// Exports only the checked rows of the track grid, like File &gt; Recover Selected Tracks.
        /// </summary>
        private void musicPanel1_RecoverSelectedTracks(object sender, EventArgs e)
        {
            try
            {
                //recuperar las canciones seleccionadas
                StartMusicRecover(true, false);

            } 
            catch (Exception ex)
            {
                if (eventLog != null)
                    eventLog.WriteLog(ex.Message);
            }
        }

        /// <summary>
        /// Places deviceInfo1 at (230, 51), the same spot as musicPanel1 and photosPanel1. The tab
        /// handlers show exactly one of the three at a time.
        /// </summary>
        private void setupDeviceInfoPanel()
        {
            this.Controls.Add(deviceInfo1);
            deviceInfo1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            deviceInfo1.BackColor = Color.WhiteSmoke;
            deviceInfo1.Location = new Point(230, 51);
            deviceInfo1.Name = "deviceInfo1";
            deviceInfo1.Size = new System.Drawing.Size(376, 400);
            deviceInfo1.ShowInstructions = true;
            // Restore All Tracks goes through StartRecover, the same decision path as the Rip
            // Files button.
            deviceInfo1.RestoreAllTracks += new EventHandler(deviceInfo1_RestoreAllTracks);
        }

        private void deviceInfo1_RestoreAllTracks(object sender, EventArgs e)
        {
            StartRecover();
        }

        /// <summary>
        /// Opens the key with write access under LocalMachine. If that throws, for example without
        /// enough rights, the catch skips the validity check and bValidCodeFound keeps its previous
        /// value.
        /// </summary>
        private void checkForRegistrationCode()
        {
            try
            {
                RegistryKey key = Microsoft.Win32.Registry.LocalMachine;
                key = key.OpenSubKey("SOFTWARE\\GizmoRip", true);
                if (key != null)
                {
                    key.GetValue("ProductCode");
                    key.GetValue("RegistrationName");
                } 
                // Validity comes only from regcode.isValidSavedCode. The menu item is hidden on
                // success, and this method never makes it visible again.
                bValidCodeFound = regcode.isValidSavedCode();
                if (bValidCodeFound)
                {
                    purchaseToolStripMenuItem.Visible = false;
                }
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// The scrubber's range follows the loaded track's end time, so its position and
        /// devicePanel1.Position use the same units during playback.
        /// </summary>
        private void devicePanel1_EndTimeChanged(object sender, EventArgs e)
        {
            try
            {
                scrubberControl1.MaxValue = devicePanel1.EndTime;
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// Picks one of four display states from IsPlaying and IsPaused. While a track plays, the
        /// status line and scrubber follow it. When playing but paused, only the play button is
        /// shown. When neither flag is set, the player is treated as stopped and everything resets
        /// to zero. When not playing but paused, only the pause button is hidden.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // The grid's current row is read for the status text on every tick, so selecting
                // another row changes the text even though a different track keeps playing.
                if (devicePanel1.IsPlaying)
                {
                    if (!devicePanel1.IsPaused)
                    {
                        if (musicPanel1.dataGridView1.CurrentRow != null)
                        {
                            Track t = (Track)this.musicPanel1.dataGridView1.CurrentRow.DataBoundItem;
                            SetStatusMessage("Playing " + t.Title + " - " + t.Artist + " " + t.Length);
                        }
                        if (_exporter == null)
                        {
                            // devicePanel1.Position is a uint. Convert.ToInt32 throws
                            // OverflowException above int.MaxValue, which the catch only logs.
                            scrubberControl1.Position = Convert.ToInt32(devicePanel1.Position);
                            musicControls1.ShowPauseButton = true;
                        }
                    }
                    else
                    {
                        musicControls1.ShowPauseButton = false;
                        musicControls1.ShowActivePlayButton = true;
                    }
                }
                else
                {
                    // Not playing and not paused is treated as stopped, so the scrubber returns to
                    // 0.
                    if (!devicePanel1.IsPaused)
                    {
                        if (this.musicPanel1.dataGridView1.CurrentRow != null)
                        {
                            Track t = (Track)this.musicPanel1.dataGridView1.CurrentRow.DataBoundItem;
                            SetStatusMessage(t.Title + " - " + t.Artist + " " + t.Length);
                        }
                        scrubberControl1.Position = 0;
                        musicControls1.ShowPauseButton = false;
                        musicControls1.ShowActivePlayButton = false;
                    }
                    else
                    {
                        musicControls1.ShowPauseButton = false;
                    }
                }
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// The timer is started when playback begins. Nothing here stops it when playback ends;
        /// timer1_Tick then shows the stopped state on each tick.
        /// </summary>
        private void devicePanel1_PlayingStateChanged(object sender, EventArgs e)
        {
            try
            {
                if (devicePanel1.IsPlaying)
                {
                    timer1.Start();
                }
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// The scrubber's position is pushed to the player. A negative value, such as the
        /// designer's initial -3525900, makes Convert.ToUInt32 throw OverflowException; that is
        /// logged and the player's position is left unchanged.
        /// </summary>
        private void scrubberControl1_PositionChanged(object sender, EventArgs e)
        {
            try
            {
                devicePanel1.Position = Convert.ToUInt32(scrubberControl1.Position);
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void volumeControl1_VolumeChanged(object sender, EventArgs e)
        {
            try
            {
                devicePanel1.Volume = volumeControl1.Volume;
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// With no current row, reading CurrentRow.Index throws and the catch logs it, so nothing
        /// plays.
        /// </summary>
        private void musicControls1_BackButtonPressed(object sender, EventArgs e)
        {
            try
            {
                //Check if it's not the first track in the list
                if (this.musicPanel1.dataGridView1.CurrentRow.Index > 0)
                {
                    // Example: with the current row at index 3, row 3 is deselected and row 2
                    // becomes selected and current. At index 0 nothing moves and the first track
                    // is loaded again.
                    int tmpRow = this.musicPanel1.dataGridView1.CurrentRow.Index;
                    //Move to previous track (1 track up...)
                    this.musicPanel1.dataGridView1.Rows[tmpRow].Selected = false;
                    this.musicPanel1.dataGridView1.Rows[tmpRow - 1].Selected = true;
                    // Setting CurrentCell is what moves CurrentRow; changing Selected alone would
                    // leave the next lines reading the old row.
                    this.musicPanel1.dataGridView1.CurrentCell = musicPanel1.dataGridView1.Rows[tmpRow - 1].Cells[0];
                }
                //After row movement, CurrentRow changes too!
                if (this.musicPanel1.dataGridView1.CurrentRow != null && !devicePanel1.IsPaused)
                {
                    //Play the selected track (new current track after row up...)
                    Track t = (Track)this.musicPanel1.dataGridView1.CurrentRow.DataBoundItem;
                    SetStatusMessage("Loading " + t.Title + " - " + t.Artist + " " + t.Length + "...");
                    this.lblProgressStatus.Text = t.Title + " - " + t.Artist + " " + t.Length;
                    this.Invalidate();
                    // When the file system reports "/" instead of a drive letter, the track cannot
                    // be opened by path directly. It is copied to a local temp file and that copy
                    // is opened.
                    if (_iPod.FileSystem.DriveLetter != "/")
                    {
                        devicePanel1.OpenMovie(_iPod.FileSystem.DriveLetter + t.FilePath);
                    }
                    else
                    {
                        loadTempFileForPlayback(t.FilePath);
                    }
                }
                else
                {
                    // When paused, or when no row is current, the track is not reloaded; PlayMovie
                    // resumes what the player already holds.
                    devicePanel1.PlayMovie();
                }
                musicControls1.ShowPauseButton = true;
                timer1.Start();
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }

        }

        /// <summary>
        /// Mirrors the back button. Example: in a 10-row grid at index 9, 9 &lt; 9 fails, so
        /// nothing moves and the last track plays again.
        /// </summary>
        private void musicControls1_ForwardButtonPressed(object sender, EventArgs e)
        {
            try
            {
                //Check if it's not the last track in the list
                if (this.musicPanel1.dataGridView1.CurrentRow.Index < this.musicPanel1.dataGridView1.Rows.Count - 1)
                {
                    // The next row becomes selected and current so the load below reads it.
                    int tmpRow = this.musicPanel1.dataGridView1.CurrentRow.Index;
                    //Move to next track (1 track down...)
                    this.musicPanel1.dataGridView1.Rows[tmpRow].Selected = false;
                    this.musicPanel1.dataGridView1.Rows[tmpRow + 1].Selected = true;
                    this.musicPanel1.dataGridView1.CurrentCell = musicPanel1.dataGridView1.Rows[tmpRow + 1].Cells[0];
                }
                //After row movement, CurrentRow changes too!
                if (this.musicPanel1.dataGridView1.CurrentRow != null && !devicePanel1.IsPaused)
                {
                    //Play the selected track (new current track after row down...)
                    Track t = (Track)this.musicPanel1.dataGridView1.CurrentRow.DataBoundItem;
                    SetStatusMessage("Loading " + t.Title + " - " + t.Artist + " " + t.Length + "...");
                    this.lblProgressStatus.Text = t.Title + " - " + t.Artist + " " + t.Length;
                    this.Invalidate();
                    if (_iPod.FileSystem.DriveLetter != "/")
                    {
                        devicePanel1.OpenMovie(_iPod.FileSystem.DriveLetter + t.FilePath);
                    }
                    else
                    {
                        loadTempFileForPlayback(t.FilePath);
                    }
                }
                else
                {
                    // Resumes the paused track without reloading it.
                    devicePanel1.PlayMovie();
                }
                musicControls1.ShowPauseButton = true;
                timer1.Start();
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void musicControls1_PauseButtonPressed(object sender, EventArgs e)
        {
            try
            {
                devicePanel1.PauseMovie();
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// When not paused, the current row is loaded from its start. When paused, PlayMovie
        /// resumes the current position.
        /// </summary>
        private void musicControls1_PlayButtonPressed(object sender, EventArgs e)
        {
            try
            {
                // A null CurrentRow also falls to PlayMovie, which restarts whatever the player
                // last had.
                if (this.musicPanel1.dataGridView1.CurrentRow != null && !devicePanel1.IsPaused)
                {
                    Track t = (Track)this.musicPanel1.dataGridView1.CurrentRow.DataBoundItem;
                    SetStatusMessage("Loading " + t.Title + " - " + t.Artist + " " + t.Length + "...");
                    this.lblProgressStatus.Text = t.Title + " - " + t.Artist + " " + t.Length;
                    this.Invalidate();
                    if (_iPod.FileSystem.DriveLetter != "/")
                    {
                        devicePanel1.OpenMovie(_iPod.FileSystem.DriveLetter + t.FilePath);
                    }
                    else
                    {
                        loadTempFileForPlayback(t.FilePath);
                    }
                }
                else
                {
                    // Same resume path as the back and forward buttons.
                    devicePanel1.PlayMovie();
                }
                musicControls1.ShowPauseButton = true;
                timer1.Start();
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// Shows the largest stored size of the selected photo in the device panel's artwork box. A
        /// null CurrentImage makes this throw, and the throw is logged.
        /// </summary>
        private void photosPanel1_SelectedImageChanged(object sender, EventArgs e)
        {
            try
            {
                // LoadFromFile reads the image from the device each time the selection changes.
                devicePanel1.AlbumArtwork = photosPanel1.CurrentImage.LargestFormat.LoadFromFile();
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// sender is the track grid, so its current row's bound Track is the one to play.
        /// </summary>
        private void musicPanel1_PlaySelectedTrack(object sender, EventArgs e)
        {
            try
            {
                // The timer starts before loading, so the display begins polling even if the load
                // below fails.
                timer1.Start();
                Track t = (Track)((DataGridView)sender).CurrentRow.DataBoundItem;
                SetStatusMessage("Loading " + t.Title + " - " + t.Artist + " " + t.Length + "...");
                this.lblProgressStatus.Text = t.Title + " - " + t.Artist + " " + t.Length;
                this.Invalidate();
                if (_iPod.FileSystem.DriveLetter != "/")
                {
                    devicePanel1.OpenMovie(_iPod.FileSystem.DriveLetter + t.FilePath);
                }
                else
                {
                    loadTempFileForPlayback(t.FilePath);
                }
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// Refreshes artwork when the current cell moves to a column from 1 to 3. Column 0 holds
        /// the selection checkbox (read as Cells[0] elsewhere), so ticking a box does not reload
        /// artwork.
        /// </summary>
        private void musicPanel1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgv = (DataGridView)sender;
                // Example: clicking column 2 of a row loads that track's art; clicking column 0 or
                // column 4 changes nothing here.
                if (dgv.CurrentCell.ColumnIndex >= 1 && dgv.CurrentCell.ColumnIndex <= 3)
                {
                    if (_iPod != null)
                    {
                        if (_iPod.FileSystem.DriveLetter != "/")
                        {
                            displayAlbumArtwork(_iPod.FileSystem.DriveLetter + ((Track)dgv.CurrentRow.DataBoundItem).FilePath);
                        }
                        else
                        {
                            loadTempFile(((Track)dgv.CurrentRow.DataBoundItem).FilePath);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// Reads the first embedded picture with TagLib and shows it zoomed in the device panel. A
        /// missing file leaves the previous artwork in place. A file without a usable picture, or
        /// one that cannot be read, shows the built-in placeholder.
        /// </summary>
        private void displayAlbumArtwork(String filename)
        {
            try
            {
                // When the path does not exist, nothing is changed, so the old artwork stays
                // visible.
                if (File.Exists(filename))
                {
                    TagLib.File f = TagLib.File.Create(filename);
                    bool foundArtwork = false;
                    String tempArtworkPath = "";
                    // Only the first picture in the tag is used, even when the file holds several.
                    if (f.Tag.Pictures.Length > 0)
                    {
                        // Pictures of 100 bytes or fewer are treated as missing, so the
                        // placeholder is shown for them.
                        if (f.Tag.Pictures[0].Data.Count > 100)
                        {
                            tempArtworkPath = Path.GetTempFileName();
                            File.WriteAllBytes(tempArtworkPath, f.Tag.Pictures[0].Data.Data);
                            foundArtwork = true;
                        }
                    }
                    if (foundArtwork)
                    {
                        // A copy is shown, as GDI+ keeps a Bitmap's file locked, and the temp file
                        // is deleted.
                        using (Bitmap saved = new Bitmap(tempArtworkPath))
                        {
                            devicePanel1.albumArtwork.BackgroundImage = new Bitmap(saved);
                        }
                        File.Delete(tempArtworkPath);
                        devicePanel1.albumArtwork.BackgroundImageLayout = ImageLayout.Zoom;
                    }
                    else
                    {
                        // Shown when the tag has no picture or only a tiny one.
                        devicePanel1.albumArtwork.BackgroundImage = Properties.Resources.no_artwork_found_large;
                    }
                }
            }
            catch (Exception ex)
            {
                if (eventLog != null)
                {
                    eventLog.WriteLog("Unable to retrieve album artwork");
                    eventLog.WriteLog(ex.Message);
                }
                // Read errors, such as a corrupt tag, also fall back to the placeholder.
                devicePanel1.albumArtwork.BackgroundImage = Properties.Resources.no_artwork_found_large;
            }
        }

        /// <summary>
        /// Gets artwork for a track when the device cannot be read by direct path. It copies the
        /// file once into %TEMP%\GizmoRip, remembers the copy in temp_files, and reads the art from
        /// the local copy.
        /// </summary>
        private void loadTempFile(String filename)
        {
            try
            {
                // A cached copy, made earlier by this method or by loadTempFileForPlayback, skips
                // the device copy.
                String path = temp_files.GetTempPath(filename);
                if (path == null)
                {
                    String temp_dir = Path.Combine(Path.GetTempPath(), "GizmoRip");
                    if (!Directory.Exists(temp_dir))
                    {
                        Directory.CreateDirectory(temp_dir);
                    }
                    // GUID names avoid collisions in the shared GizmoRip temp folder. The copy
                    // keeps the track's extension, from which TagLib picks its reader.
                    path = Path.Combine(temp_dir, Guid.NewGuid().ToString() + Path.GetExtension(filename));
                    // The device path is DriveLetter joined with the track's FilePath. The copy is
                    // registered only after it succeeds, so a failed copy is tried again next
                    // time.
                    _iPod.FileSystem.CopyFileFromDevice(Path.Combine(_iPod.FileSystem.DriveLetter, filename), path);
                    temp_files.Add(filename, path);
                }
                // Artwork always comes from the local copy, whether it was cached or just made.
                displayAlbumArtwork(path);
            }
            catch (Exception ex)
            {
                if (eventLog != null)
                {
                    eventLog.WriteLog(ex.Message);
                }
            }
        }

        /// <summary>
        /// Loads a media file from the device to a temporary location for playback.
        /// </summary>
        /// <param name="filename">The file path on the device.</param>
        private void loadTempFileForPlayback(String filename)
        {
            try
            {
                // Shares temp_files with loadTempFile, so a track whose artwork was already loaded
                // plays from the same local file without another device copy.
                String path = temp_files.GetTempPath(filename);
                if (path == null)
                {
                    String temp_dir = Path.Combine(Path.GetTempPath(), "GizmoRip");
                    if (!Directory.Exists(temp_dir))
                    {
                        Directory.CreateDirectory(temp_dir);
                    }
                    path = Path.Combine(temp_dir, Guid.NewGuid().ToString() + Path.GetExtension(filename));
                    _iPod.FileSystem.CopyFileFromDevice(Path.Combine(_iPod.FileSystem.DriveLetter, filename), path);
                    temp_files.Add(filename, path);
                }
                // The player opens the local copy, never the device path.
                devicePanel1.OpenMovie(path);
            }
            catch (Exception ex)
            {
                if (eventLog != null)
                {
                    eventLog.WriteLog(ex.Message);
                }
            }
        }

        /// <summary>
        /// Draws one-pixel black left and right borders, since the borderless window has no frame
        /// of its own. The lines are anchored so they stretch as the window is resized.
        /// </summary>
        private void addLines()
        {
            try
            {
                leftLine.Parent = this;
                leftLine.BackColor = Color.Black;
                leftLine.Width = 1;
                // Top 3 and Height - 8 leave 3 pixels above and 5 below. Example: for a form 551
                // pixels tall, each line is 543 pixels long and covers y 3 to 545.
                leftLine.Height = Height - 8;
                leftLine.Top = 3;
                leftLine.Left = 0;
                leftLine.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
                leftLine.BringToFront();

                rightLine.Parent = this;
                rightLine.BackColor = Color.Black;
                rightLine.Width = 1;
                rightLine.Height = Height - 8;
                rightLine.Top = 3;
                // Width - 1 puts the right line in the last pixel column. The right anchor keeps
                // it there as the form widens.
                rightLine.Left = Width - 1;
                rightLine.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
                rightLine.BringToFront();
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// Adds two one-pixel vertical lines at the menu strip's height, just left of the content
        /// area: light gray at musicPanel1.Left - 3 and white at - 4. With Left 230 and a 24-pixel
        /// menu strip, they sit at x 227 and 226 and are 29 pixels tall.
        /// </summary>
        private void addToolbarLines()
        {
            try
            {
                Panel lightLine = new Panel();
                lightLine.Parent = this;
                lightLine.Top = menuStrip1.Top;
                // Positions come from musicPanel1 and menuStrip1, so moving those controls in the
                // designer moves these lines with them.
                lightLine.Left = musicPanel1.Left - 3;
                lightLine.Width = 1;
                lightLine.Height = menuStrip1.Height+5;
                lightLine.BackColor = Color.LightGray;
                lightLine.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                this.Controls.Add(lightLine);
                lightLine.BringToFront();

                Panel darkLine = new Panel();
                darkLine.Parent = this;
                darkLine.Top = menuStrip1.Top;
                darkLine.Left = musicPanel1.Left - 4;
                darkLine.Width = 1;
                darkLine.Height = menuStrip1.Height + 5;
                darkLine.BackColor = Color.White;
                darkLine.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                this.Controls.Add(darkLine);
                darkLine.BringToFront();
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// Gives the photos panel the album chosen in the device panel. With no device, or with no
        /// album selected, the photos panel keeps its previous album.
        /// </summary>
        private void devicePanel1_SelectedImageAlbumIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Without a device there are no albums to show, so nothing changes.
                if (devicePanel1.SelectedIpod == null) return;

                ImageAlbum item = devicePanel1.SelectedImageAlbum;
                if (item != null)
                {
                    photosPanel1.CurrentImageAlbum = item;
                }
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// Binds the chosen playlist's tracks to the grid and shows the first track's artwork.
        /// Without a device the grid is emptied.
        /// </summary>
        private void devicePanel1_SelectedPlaylistIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Happens after the last device is removed; clearing the data source leaves an
                // empty grid.
                if (devicePanel1.SelectedIpod == null)
                {
                    musicPanel1.dataGridView1.DataSource = null;
                    return;
                }
                Playlist item = devicePanel1.SelectedPlaylist;
                if (item != null)
                {
                    // The grid shows the playlist's BindingTrackList; its rows' DataBoundItem
                    // values are the Track objects the other handlers cast to.
                    musicPanel1.dataGridView1.DataSource = item.BindingTrackList;
                    musicPanel1.ResetScrollPosition();
                    // Uses _iPod, which devicePanel1_SelectedIndexChanged sets. An empty playlist
                    // makes Rows[0] throw after the binding above is done, so the grid is still
                    // bound and only the artwork step is logged as failed.
                    if (_iPod.FileSystem.DriveLetter != "/")
                    {
                        displayAlbumArtwork(_iPod.FileSystem.DriveLetter + ((Track)musicPanel1.dataGridView1.Rows[0].DataBoundItem).FilePath);
                    }
                    else
                    {
                        loadTempFile(((Track)musicPanel1.dataGridView1.Rows[0].DataBoundItem).FilePath);
                    }
                }
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// Makes the panel's chosen device current. It saves and releases the previous device,
        /// checks that the new one is writable, locks it, and refills the playlists and albums.
        /// </summary>
        private void devicePanel1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The device switched away from is saved and released, as on closing; a device
                // already removed can't be, and that is only logged.
                if (_iPod != null && _iPod != devicePanel1.SelectedIpod)
                {
                    try
                    {
                        _iPod.SaveChanges();
                        _iPod.ReleaseLock();
                    }
                    catch (Exception ex)
                    {
                        if (eventLog != null)
                        {
                            eventLog.WriteLog(ex.Message);
                        }
                    }
                }
                // Set before the checks below, so even a device that fails the writability check
                // becomes current.
                _iPod = devicePanel1.SelectedIpod;

                try
                {
                    // A failed check only shows its message; the lock and UI setup below still
                    // run, so the device can be browsed and exported from.
                    _iPod.AssertIsWritable();
                }
                catch (UnsupportedITunesVersionException uex)
                {
                    MessageBox.Show(uex.Message);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

                // Held until another device is chosen or the form closes, where it is released
                // after saving changes.
                _iPod.AcquireLock();
                // The music panel keeps its own reference to the current device.
                musicPanel1.SelectedIPod = _iPod;
                SetupUI();
            }
            catch (Exception ex)
            {
                if (eventLog != null)
                {
                    eventLog.WriteLog(ex.Message);
                }
            }
        }

        /// <summary>
        /// Refills the device panel for the current _iPod and selects its first playlist. Binding
        /// comes first, since the list is empty before it.
        /// </summary>
        private void SetupUI()
        {
            try
            {
                // Must come before SelectFirstPlaylist, or there would be no playlist to select.
                BindPlaylistsToListBox();
                devicePanel1.SelectFirstPlaylist();
            }
            catch (Exception ex)
            {
                if (eventLog != null)
                {
                    eventLog.WriteLog(ex.Message);
                }
            }
        }

        /// <summary>
        /// Replaces the device panel's playlist and album lists with the current device's. Clearing
        /// first keeps lists from two devices from mixing when the selection switches.
        /// </summary>
        private void BindPlaylistsToListBox()
        {
            try
            {
                // Both lists are cleared, so a device without photos shows no albums left over
                // from the previous device.
                devicePanel1.ClearPlaylists();
                devicePanel1.ClearImageAlbums();
                devicePanel1.AddPlaylistItems(_iPod.Playlists);
                // Photos is null for a device with no photo data, and then only playlists are
                // listed.
                if (_iPod.Photos != null)
                {
                    devicePanel1.AddPhotoAlbums(_iPod.Photos.Albums);
                }
            }
            catch (Exception ex)
            {
                if (eventLog != null)
                {
                    eventLog.WriteLog(ex.Message);
                }
            }
        }

        /// <summary>
        /// Makes a panel a window-drag handle by attaching the form's move, down and up handlers.
        /// </summary>
        private void setMouseHandlers(object target)
        {
            try
            {
                // Compares the exact type, so a class derived from Panel is skipped. The three
                // header panels are plain Panels.
                if (target.GetType() == typeof(Panel))
                {
                    ((Panel)target).MouseMove += new MouseEventHandler(form_MouseMove);
                    ((Panel)target).MouseUp += new MouseEventHandler(form_MouseUp);
                    ((Panel)target).MouseDown += new MouseEventHandler(form_MouseDown);
                }
            }
            catch (Exception ex)
            {
                if (eventLog != null)
                {
                    eventLog.WriteLog(ex.Message);
                }
            }
        }

        /// <summary>
        /// Moves the window while bMoving is set, resizes it while bGrowing is set, and otherwise
        /// only updates the cursor over panelFooterRight.
        /// </summary>
        private void form_MouseMove(Object sender, MouseEventArgs e)
        {
            try
            {
                if (bMoving)
                {
                    // The new location is the screen pointer minus the press offset inside the
                    // panel, converted into a form position.
                    Point newPoint = MousePosition;
                    newPoint.X -= clickPoint.X;
                    newPoint.Y -= clickPoint.Y;
                    if (sender.GetType() == typeof(Panel))
                    {
                        if (((Panel)sender).Name == "panelHeaderMiddle")
                        {
                            // The press offset is measured inside the panel, and this panel starts
                            // 587 pixels (panelHeaderLeft's width) from the form's left edge.
                            // Example: press at (10, 5) in panelHeaderMiddle, pointer at screen
                            // (800, 300), form moves to (800 - 10 - 587, 300 - 5) = (203, 295).
                            newPoint.X -= 587;
                        }
                        if (((Panel)sender).Name == "panelHeaderRight")
                        {
                            newPoint.X -= (587 + panelHeaderMiddle.Width);
                        }
                    }
                    this.Location = newPoint;
                }
                else if (bGrowing)
                {
                    // Only the corner panel resizes; the size is the starting size plus the
                    // pointer's travel since the press.
                    if (sender.GetType() == typeof(Panel))
                    {
                        if (((Panel)sender).Name == "panelFooterRight")
                        {
                            Point newPoint = MousePosition;
                            int width, height;
                            width = originalWidth + (newPoint.X - clickPoint.X);
                            height = originalHeight + (newPoint.Y - clickPoint.Y);
                            // Width changes only above 900 and height only above 200; otherwise
                            // that side keeps its last accepted size. Example: starting width 933
                            // and a pointer 50 pixels to the left gives 883, so the width stays as
                            // it was.
                            if (width > 900)
                            {
                                this.Width = width;
                                widthOffset = this.Width - 100;
                            }
                            if (height > 200)
                            {
                                this.Height = height;
                            }
                        }
                    }
                }
                else
                {
                    // Without a drag, the cursor becomes the diagonal sizing cursor only past X 80
                    // and Y 356 in the sender's coordinates.
                    if (sender.GetType() == typeof(Panel))
                    {
                        if (((Panel)sender).Name == "panelFooterRight")
                        {
                            // The same thresholds decide in form_MouseDown whether a press starts
                            // a resize.
                            if (e.X > 80 && e.Y > 356)
                            {
                                this.Cursor = Cursors.SizeNWSE;
                            }
                            else
                            {
                                this.Cursor = Cursors.Default;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                {
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// A press starts a move, unless it lands on panelFooterRight past the corner thresholds,
        /// in which case it starts a resize and records the starting size and screen point.
        /// </summary>
        private void form_MouseDown(Object sender, MouseEventArgs e)
        {
            try
            {
                // Moving is the default and is switched off below only for a resize press.
                bMoving = true;
                if (sender.GetType() == typeof(Panel))
                {
                    if (((Panel)sender).Name == "panelFooterRight")
                    {
                        // Same thresholds as the cursor change in form_MouseMove, so a resize
                        // starts exactly where the sizing cursor is shown.
                        if (e.X > 80 && e.Y > 356)
                        {
                            bMoving = false;
                            bGrowing = true;
                            originalWidth = this.Width;
                            originalHeight = this.Height;
                            Point newPoint = MousePosition;
                            clickPoint.X = newPoint.X;
                            clickPoint.Y = newPoint.Y;
                        }
                    }
                }
                if (!bGrowing)
                {
                    // For a move, the offset inside the pressed panel is stored; form_MouseMove
                    // subtracts it from the screen pointer.
                    clickPoint = new Point(e.X, e.Y);
                }
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// Ends any drag. After a resize, widthOffset is refreshed from the final width.
        /// </summary>
        private void form_MouseUp(Object sender, MouseEventArgs e)
        {
            try
            {
                if (bGrowing)
                {
                    widthOffset = this.Width - 100;
                }
                bMoving = false;
                bGrowing = false;
                // (-1, -1) marks that no press is in progress.
                clickPoint.X = -1;
                clickPoint.Y = -1;
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// Close raises FormClosed, where the current device is saved and released.
        /// </summary>
        private void buttonExit_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// The exit, minimize, maximize and rip buttons swap between a normal and an _active image
        /// on enter and leave to show hover feedback.
        /// </summary>
        private void buttonExit_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                buttonExit.BackgroundImage = Properties.Resources.button_exit_active;
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void buttonExit_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                buttonExit.BackgroundImage = Properties.Resources.button_exit;
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void buttonExit_MouseHover(object sender, EventArgs e)
        {
        }

        private void buttonMinimize_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                buttonMinimize.BackgroundImage = Properties.Resources.button_minimize_active;
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void buttonMinimize_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                buttonMinimize.BackgroundImage = Properties.Resources.button_minimize;
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void buttonMinimize_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                minimize_window();
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void buttonMaximize_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                buttonMaximize.BackgroundImage = Properties.Resources.button_maximize_active;
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void buttonMaximize_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                buttonMaximize.BackgroundImage = Properties.Resources.button_maximize;
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void buttonMaximize_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                maximize_window();
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void buttonRipFiles_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                buttonRipFiles.BackgroundImage = Properties.Resources.button_rip_files_active;
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// While a music or photo export runs, the rip button keeps its active image after the
        /// pointer leaves. setRipButtonActive(false) restores the normal image when the run ends.
        /// </summary>
        private void buttonRipFiles_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // _exporter is non-null during a music export; exportingPhotos is true during a
                // photo export.
                if (_exporter == null && !exportingPhotos)
                {
                    buttonRipFiles.BackgroundImage = Properties.Resources.button_rip_files;
                }
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// Shows the track grid and lists playlists in the device panel. Clearing photosPanelActive
        /// sends Rip Files and Open Output Folder to music.
        /// </summary>
        private void activateMusicPanel()
        {
            try
            {
                reset_tabs();
                buttonMusic.BackgroundImage = Properties.Resources.button_music_active;
                devicePanel1.ShowPlaylists();
                musicPanel1.Visible = true;
                deviceInfo1.Visible = false;
                // Exactly one of the three content views that share the area at (230, 51) stays
                // visible.
                photosPanel1.Visible = false;
                photosPanelActive = false;
            }
            catch (Exception ex)
            {
                if (eventLog != null)
                {
                    eventLog.WriteLog(ex.Message);
                }
            }
        }

        /// <summary>
        /// Shows the device summary view and the playlist list. Music is the target of Rip Files
        /// from this tab too, since photosPanelActive is cleared.
        /// </summary>
        private void activateDevicePanel()
        {
            try
            {
                reset_tabs();
                buttonDevice.BackgroundImage = Properties.Resources.button_device_active;
                devicePanel1.ShowPlaylists();
                deviceInfo1.Visible = true;
                musicPanel1.Visible = false;
                photosPanel1.Visible = false;
                photosPanelActive = false;
            }
            catch (Exception ex)
            {
                if (eventLog != null)
                {
                    eventLog.WriteLog(ex.Message);
                }
            }
        }

        private void buttonDevice_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                activateDevicePanel();
            }
            catch (Exception ex)
            {
                if (eventLog != null)
                {
                    eventLog.WriteLog(ex.Message);
                }
            }
        }

        private void buttonMusic_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                activateMusicPanel();
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void buttonVideo_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                reset_tabs();
                buttonVideo.BackgroundImage = Properties.Resources.button_video_active;
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// Shows the photos view and lists photo albums in the device panel. photosPanelActive
        /// makes StartRecover and Open Output Folder work on photos.
        /// </summary>
        private void buttonPhoto_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                reset_tabs();
                buttonPhoto.BackgroundImage = Properties.Resources.button_photo_active;
                // The left-hand list switches from playlists to photo albums.
                devicePanel1.ShowPhotoAlbums();
                musicPanel1.Visible = false;
                photosPanel1.Visible = true;
                deviceInfo1.Visible = false;
                photosPanelActive = true;
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// Opens the preferences dialog modally with its saved values loaded. The tab is
        /// highlighted only while the dialog is open.
        /// </summary>
        private void buttonPreferences_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                reset_tabs();
                buttonPreferences.BackgroundImage = Properties.Resources.button_preferences_active;
                PreferencesDlg dlg = new PreferencesDlg();
                dlg.loadValues();
                // ShowDialog blocks until the dialog closes, then the next line restores the
                // normal tab image.
                dlg.ShowDialog();
                buttonPreferences.BackgroundImage = Properties.Resources.button_preferences;
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// Puts every tab image back to normal before a tab handler highlights its own.
        /// </summary>
        private void reset_tabs()
        {
            try
            {
                buttonDevice.BackgroundImage = Properties.Resources.button_device;
                buttonMusic.BackgroundImage = Properties.Resources.button_music;
                buttonVideo.BackgroundImage = Properties.Resources.button_video;
                buttonPhoto.BackgroundImage = Properties.Resources.button_photo;
                buttonPreferences.BackgroundImage = Properties.Resources.button_preferences;
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// Any press on the corner panel starts a resize; unlike form_MouseDown, there is no
        /// position threshold here.
        /// </summary>
        private void panelFooterRight_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Set first and cleared at once for this panel, since this handler is attached
                // only to panelFooterRight.
                bMoving = true;
                if (sender.GetType() == typeof(Panel))
                {
                    if (((Panel)sender).Name == "panelFooterRight")
                    {
                        bMoving = false;
                        bGrowing = true;
                        originalWidth = this.Width;
                        originalHeight = this.Height;
                        Point newPoint = MousePosition;
                        clickPoint.X = newPoint.X;
                        clickPoint.Y = newPoint.Y;
                    }
                }
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// Resizes from the starting size plus the pointer's travel, with the same 900 and 200
        /// lower limits as form_MouseMove. Example: starting 933 wide and moved 100 right and 40
        /// down, the form becomes 1033 wide and 40 taller.
        /// </summary>
        private void panelFooterRight_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (bGrowing)
                {
                    if (sender.GetType() == typeof(Panel))
                    {
                        if (((Panel)sender).Name == "panelFooterRight")
                        {
                            Point newPoint = MousePosition;
                            int width, height;
                            width = originalWidth + (newPoint.X - clickPoint.X);
                            height = originalHeight + (newPoint.Y - clickPoint.Y);
                            if (width > 900)
                            {
                                this.Width = width;
                                widthOffset = this.Width - 100;
                            }
                            if (height > 200)
                            {
                                this.Height = height;
                            }
                            // Repaints immediately, so the window's contents follow the drag
                            // instead of waiting for queued paint messages.
                            UpdateWindow(this.Handle);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// Ends the resize started by panelFooterRight_MouseDown, recording the final width into
        /// widthOffset.
        /// </summary>
        private void panelFooterRight_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (bGrowing)
                {
                    widthOffset = this.Width - 100;
                }
                bMoving = false;
                bGrowing = false;
                clickPoint.X = -1;
                clickPoint.Y = -1;
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// Configures SharePodLib device listeners and licensing.
        /// </summary>
        public void Configure()
        {
            // Order matters: the connect and disconnect events are attached before listening
            // starts, and both come before the first search, so no device change is missed between
            // the steps.
            try
            {
                if (eventLog != null)
                {
                    eventLog.WriteLog("Configuring device listeners.");
                }
                SetStatusMessage("Configuring device listeners....");
                DebugLogger.StartLogging("gizmorip.log");
                SharePodLib.SharePodLib.SetLicence("my name", "my licence key");
                // The handlers are raised from the device listener; they marshal their UI work
                // with Invoke.
                Device.IPodConnected += new Device.IPodConnectedHandler(Device_IPodConnected);
                Device.IPodDisconnected += new Device.IPodDisconnectedHandler(Device_IPodDisconnected);
                // Listening uses this form's window handle; reading Handle creates the window
                // handle if it does not exist yet.
                Device.ListenForDeviceChanges(this.Handle);
                Configured=true;
                // The search runs on its own thread, so the constructor returns without waiting
                // for devices to load.
                startIPodSearch();
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// Starts searching for connected iPod devices.
        /// </summary>
        public void startIPodSearch()
        {
            
            // Each call starts a new background thread and stores it in searchThread; a search
            // already running is not waited for. IsBackground keeps the thread from holding the
            // process open on exit.
            try
            {
                searchThread = new System.Threading.Thread(new System.Threading.ThreadStart(SearchIPods));
                // A background thread ends with the process.
                searchThread.IsBackground = true;
                searchThread.SetApartmentState(System.Threading.ApartmentState.MTA);
                searchThread.Start();
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// Adds a device item to the device list.
        /// </summary>
        /// <param name="target">The iPod device to add.</param>
        public void addDeviceListItem(IPod target)
        {
            // Can be called from any thread. Off the UI thread it re-invokes itself through Invoke
            // and returns.
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new addDeviceListItemDelegate(addDeviceListItem), new object[] { target });
                    return;
                }
                this.devicePanel1.AddDeviceItem(target);
                // The first device is selected after every add, so the list's first entry becomes
                // current and devicePanel1_SelectedIndexChanged switches _iPod when the selection
                // changes.
                devicePanel1.SelectFirstDevice();
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// Sets the Rip Files button to active or inactive.
        /// </summary>
        /// <param name="flag">True if active, false to disable.</param>
        public void setRipButtonActive(bool flag)
        {
            // Checks the button's thread and, if needed, calls itself again on the UI thread. true
            // shows the active image, false the normal one.
            try
            {
                if (this.buttonRipFiles.InvokeRequired)
                {
                    this.Invoke(new setRipButtonActiveDelegate(setRipButtonActive), new object[] { flag });
                    return;
                }
                // Export starts pass true and export ends or failures pass false.
                if (flag == true)
                {
                    this.buttonRipFiles.BackgroundImage = Properties.Resources.button_rip_files_active;
                }
                else
                {
                    this.buttonRipFiles.BackgroundImage = Properties.Resources.button_rip_files;
                }
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void populateDeviceList()
        {
            try
            {
                // Runs on the search thread; each addDeviceListItem marshals to the UI thread one
                // device at a time.
                foreach (IPod iPod in _iPods)
                {
                    addDeviceListItem(iPod);
                }
                // Called from the search thread; the list is changed on the UI thread.
                this.Invoke(new MethodInvoker(devicePanel1.SelectFirstDevice));
            }
            catch (Exception ex)
            { 
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                } 
            }
        }

        /// <summary>
        /// Searches for connected iPod devices and updates the UI.
        /// </summary>
        private void SearchIPods()
        {
            // Body of the search thread. It loads every connected device, reports the result in
            // the status bar and device summary, then lists the devices.
            try
            {
                SharePodLib.SharePodLib.SetLicence("my name", "my licence key");
                SetStatusMessage("searching for iPods....");
                if (eventLog != null) 
                { 
                    eventLog.WriteLog("searching for iPods..."); 
                }
                // FullLoad reads each device's data before returning, so this call can take a
                // while; that is why it runs off the UI thread. The result replaces _iPods.
                _iPods = IPod.GetAllConnectedIPods(IPodLoadAction.FullLoad);
                // With no devices, the status bar tells the user how to search again and the
                // instructions stay visible.
                if (_iPods.Count < 1)
                {
                    SetStatusMessage("If your iPod isn't found, reconnect your device and click Files > Search for IPods.");
                }
                else
                {
                    SetStatusMessage("iPod found");
                    deviceInfo1.ShowInstructions = false;
                    if (_iPods != null && _iPods.Count > 0)
                    {
                        // The summary view shows the first device found.
                        deviceInfo1.IPod = _iPods[0];
                    }
                }
                populateDeviceList();
            }
            catch (Exception ex)
            {
                // Search failures are shown in a message box on the UI thread, not logged.
                this.Invoke((MethodInvoker)delegate { MessageBox.Show(ex.Message); });
            }
        }

        /// <summary>
        /// Handles device connection events from iPod detection.
        /// </summary>
        private void Device_IPodConnected(IPod iPod)
        {
            // Raised by the device listener. The whole body runs on the UI thread, directly or
            // through Invoke.
            try
            {
                // It records the new device, lists it, and points the summary view at it.
                MethodInvoker method = delegate
                {
                    if (eventLog != null) 
                    { 
                        eventLog.WriteLog("Device found: " + iPod.DeviceInfo.SerialNumber); 
                    }
                    this.SetStatusMessage("Connected: " + iPod.DeviceInfo.SerialNumber);
                    // Adds to the list the search thread filled. If no search has filled it yet,
                    // this throws and the catch logs it.
                    _iPods.Add(iPod);
                    addDeviceListItem(iPod);
                    deviceInfo1.ShowInstructions = false;
                    deviceInfo1.IPod = iPod;
                };
                if (InvokeRequired)
                {
                    this.Invoke(method);
                }
                else
                {
                    method();
                }
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// Handles device disconnection events from iPod detection.
        /// </summary>
        private void Device_IPodDisconnected(EventArgs args)
        {
            // Finds the device that went away and removes it. The disconnect arguments identify a
            // device by serial number or by drive letter.
            try
            {
                // This kind carries the device's serial number, matched against each known device.
                if (args is IPhoneDisconnectEventArgs)
                {

                    MethodInvoker showDisconnected = delegate
                    {
                        SetStatusMessage("iPhone Disconnected: " + ((IPhoneDisconnectEventArgs)args).Device.SerialNumber);
                    };
                    this.Invoke(showDisconnected);
                    IPod iPod = null;
                    // If several devices match, the last one found is removed.
                    foreach (IPod iPodTmp in _iPods)
                    {
                        if (iPodTmp.DeviceInfo.SerialNumber == ((IPhoneDisconnectEventArgs)args).Device.SerialNumber)
                        {
                            iPod = iPodTmp;
                        }
                    }
                    if (iPod != null)
                    {
                        removeDeviceListItem(iPod);
                    }
                }
                else if (args is StandardIPodDisconnectEventArgs)
                {

                    MethodInvoker showDisconnected = delegate
                    {
                        SetStatusMessage("iPod disconnected: " + ((StandardIPodDisconnectEventArgs)args).DriveLetter);
                    };
                    this.Invoke(showDisconnected);
                    IPod iPod = null;
                    // Standard devices are matched by drive letter instead of serial number.
                    foreach (IPod iPodTmp in _iPods)
                    {
                        if (iPodTmp.FileSystem.DriveLetter == ((StandardIPodDisconnectEventArgs)args).DriveLetter)
                        {
                            iPod = iPodTmp;
                        }
                    }
                    if (iPod != null)
                    {
                        removeDeviceListItem(iPod);
                    }
                }
                // Afterwards the summary shows the first remaining device. With none left it shows
                // instructions, and the device tab is activated.
                if (_iPods.Count > 0)
                {
                    deviceInfo1.IPod = _iPods[0];
                }
                else
                {
                    deviceInfo1.IPod = null;
                    deviceInfo1.ShowInstructions = true;
                    // Raised on the device listener's thread; the tabs change on the UI thread.
                    this.Invoke(new MethodInvoker(activateDevicePanel));
                }
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// Removes an iPod device from the device list.
        /// </summary>
        /// <param name="target">The iPod device to remove.</param>
        public void removeDeviceListItem(IPod target)
        {
            // Marshals to the UI thread before the try, so the Invoke call itself is not caught
            // here.
            if (this.InvokeRequired)
            {
                this.Invoke(new removeDeviceListItemDelegate(removeDeviceListItem), new object[] { target });
                return;
            }
            try
            {
                devicePanel1.RemoveDeviceItem(target);
                // When others remain, the first is selected, which makes it current through
                // devicePanel1_SelectedIndexChanged.
                if (devicePanel1.Count > 0)
                {
                    devicePanel1.SelectFirstDevice();
                }
                else
                {
                    // The last device is gone. The lists and grid are emptied and _iPod is dropped
                    // without SaveChanges or ReleaseLock, as the device can no longer be written;
                    // Form1_FormClosed then has nothing to save.
                    devicePanel1.ClearPlaylists();
                    musicPanel1.dataGridView1.DataSource = null;
                    _iPod = null;
                }
                // Removed from _iPods only after the UI has moved on.
                _iPods.Remove(target);
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// Sets the progress status message in the UI.
        /// </summary>
        public void setProgressStatusMessage(String val)
        {
            // Callable from any thread. The text goes to the footer label that shows percent
            // complete during export and the track name during playback.
            if (this.InvokeRequired)
            {
                this.Invoke(new setProgressStatusMessageDelegate(setProgressStatusMessage), new object[] { val });
                return;
            }
            try
            {
                this.lblProgressStatus.Text = val;
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saves any changes to the current device and releases its lock before the process
            // ends.
            try
            {
                // When the last device was unplugged, _iPod is null and nothing is saved.
                if (_iPod != null)
                {
                    _iPod.SaveChanges();
                    _iPod.ReleaseLock();
                }
            }
            catch (Exception ex)
            {
                // Don't throw an exception here, it allows the application to close.
            }
        }

        /// <summary>
        /// Also attached to lblProgressStatus in the designer, so clicking either status label
        /// opens the log.
        /// </summary>
        private void lblStatusMessage_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Shows the log window; its contents are whatever all panels have written since
                // start-up.
                eventLog.Visible=true;
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// Update the status message display in the UI.
        /// </summary>
        /// <param name="input">Update the status message with the contents of this string.</param>
        public void SetStatusMessage(String input)
        {
            // Checks the label's thread and re-invokes through the label when called from a
            // worker. That is why the export, search and iTunes threads can all call this
            // directly.
            if (lblStatusMessage.InvokeRequired)
            {
                lblStatusMessage.Invoke(new SetStatusMessageDelegate(SetStatusMessage), new object[] { input });
                return;
            }
            try
            {
                lblStatusMessage.Text = input;
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }

        }

        /// <summary>
        /// Selects the appropriate recovery method (photos or music) and starts it.
        /// </summary>
        private void StartRecover()
        {
            // Entry point for Rip Files and Restore All Tracks. It searches when no device is
            // current, exports photos from the photos tab, and otherwise exports music.
            try
            {
                // With no device, a click starts a search instead of an export.
                if (_iPod == null)
                {
                    startIPodSearch();
                }
                else
                {
                    if (!preferencesPanelActive)
                    {
                        // The photos tab exports every photo album, whatever is selected in the
                        // grid.
                        if (photosPanelActive)
                        {
                            StartPhotoRecover();
                        }
                        else
                        {
                            bool onlySelectedTracks = false;
                            //check to see if any tracks have been selected for recovery.
                            int selected_track_count = 0;
                            // Counts checked rows in column 0. Example: 3 checked rows give
                            // StartMusicRecover(true, false); none gives StartMusicRecover(false,
                            // true), which exports every playlist on the device.
                            foreach (DataGridViewRow dgvr in this.musicPanel1.dataGridView1.Rows)
                            {
                                if (((DataGridViewCheckBoxCell)dgvr.Cells[0]).Value == ((DataGridViewCheckBoxCell)dgvr.Cells[0]).TrueValue)
                                {
                                    selected_track_count++;
                                }
                            }
                            // A single checked row is enough to switch from all playlists to
                            // selected tracks.
                            if (selected_track_count > 0)
                            {
                                onlySelectedTracks = true;
                            }
                            if (onlySelectedTracks)
                            {
                                StartMusicRecover(onlySelectedTracks, false);
                            }
                            else
                            {
                                StartMusicRecover(onlySelectedTracks, true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (eventLog != null)
                {
                    eventLog.WriteLog(ex.Message);
                }
            }
        }

        /// <summary>
        /// Exports photos from the selected iPod device to the output folder.
        /// </summary>
        private void StartPhotoRecover()
        {
            // Picks an output folder and starts the photo thread. exportingPhotos is set here on
            // the UI thread, so a second click while one run is active does nothing.
            try
            {
                // exportingPhotos is cleared only by StartPhotoRecoverThread, when it finishes or
                // fails.
                if (!exportingPhotos)
                {
                    exportingPhotos = true;
                    String directory = Properties.Settings.Default.ExportPhotosDirectory;
                    // Collapses doubled backslashes in the saved setting to single ones before
                    // testing the path.
                    directory = directory.Replace("\\\\", "\\");
                    if (!Directory.Exists(directory))
                    {
                        // The fallback is a GizmoRip folder in My Pictures, created if needed. If
                        // that folder can't be created, the executable's folder is used below.
                        directory = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), "GizmoRip");
                        if (!Directory.Exists(directory))
                        {
                            try
                            {
                                if (!Directory.Exists(directory))
                                {
                                    Directory.CreateDirectory(directory);
                                }
                            }
                            catch (Exception)
                            {
                                //do nothing - will use application directory
                            }
                        }
                    }
                    // The last fallback always exists, so the thread always gets a folder.
                    if (!Directory.Exists(directory))
                    {
                        directory = Directory.GetParent(System.Windows.Forms.Application.ExecutablePath).ToString();
                    }
                    outputPhotoFolder = directory;
                    Thread photoExportThread = new Thread(new ThreadStart(StartPhotoRecoverThread));
                    // A foreground thread, so the process stays alive until the export finishes
                    // even if the window is closed.
                    photoExportThread.Start();
                }
            }
            catch (Exception ex)
            {
                eventLog.WriteLog(ex.Message);
            }
        }

        private void StartPhotoRecoverThread()
        {
            // Saves every image of every album as a numbered file in a per-album folder, moves the
            // scrubber as it goes, and reports the count in a modal dialog. A device without photo
            // data (Photos null) fails at the first line and goes to the catch.
            try
            {
                // No albums means nothing to export; the rip button was not activated on that
                // path.
                if (_iPod.Photos.Albums.Count > 0)
                {
                    setRipButtonActive(true);
                    String fullLocalFilename;
                    // The total image count sets the scrubber range before saving starts.
                    int imagecount = 0;
                    //count the number of images first
                    foreach(SharePodLib.Parsers.Artwork.ImageAlbum album in _iPod.Photos.Albums){
                        imagecount=imagecount+album.ImageCount;
                    }
                    // One extra step so the final jump to MaxValue is past the last photo.
                    // Example: albums of 3 and 4 images give MaxValue 8, positions 1 to 7 while
                    // saving, then 8.
                    scrubberControl1.MaxValue = imagecount+1;
                    int photo_counter = 0;
                    String outputAlbumDirectory="";
                    IEnumerable<SharePodLib.Parsers.Artwork.IPodImage> imageList;
                    String defaultExtension;
                    int i;
                    foreach (SharePodLib.Parsers.Artwork.ImageAlbum album in _iPod.Photos.Albums)
                    {
                        // The album title names the folder and the files, with each character that a
                        // file name can't hold replaced by "_". If the folder cannot be created,
                        // images from that album go to the root output folder.
                        String albumTitle = String.Join("_", album.Title.Split(Path.GetInvalidFileNameChars()));
                        outputAlbumDirectory=Path.Combine(outputPhotoFolder, albumTitle);
                        try
                        {
                            if (!System.IO.Directory.Exists(outputAlbumDirectory))
                            {
                                System.IO.Directory.CreateDirectory(outputAlbumDirectory);
                            }
                        }
                        catch (Exception)
                        {
                            outputAlbumDirectory = outputPhotoFolder;
                        }
                        imageList = album.Images;
                        // File numbers continue from the total saved so far instead of restarting
                        // per album. Example: after 3 photos saved from a first album, the second
                        // album's files begin at " 03".
                        i = photo_counter;
                        defaultExtension = Properties.Settings.Default.DefaultImageType;
                        foreach (SharePodLib.Parsers.Artwork.IPodImage img in imageList)
                        {
                            // "00" pads to at least two digits: 3 becomes "03", while 123 stays
                            // "123".
                            fullLocalFilename = Path.Combine(outputAlbumDirectory, albumTitle + " " + i.ToString("00") + defaultExtension);
                            // Existing files are never overwritten. The number moves up until the
                            // name is free, to at most 10000.
                            while(File.Exists(fullLocalFilename) && i<10000){
                                i=i+1;
                                fullLocalFilename = Path.Combine(outputAlbumDirectory, albumTitle + " " + i.ToString("00") + defaultExtension);
                            }
                            // The number advances after each image, so the next one starts past
                            // this one's name.
                            i=i+1;
                            Image picture = img.LargestFormat.LoadFromFile();
                            SetStatusMessage("Saving " + fullLocalFilename);
                            // The setting's extension picks the encoder. Anything other than .bmp,
                            // .png, .gif or .tif, including ".jpeg", is saved as JPEG.
                            if (defaultExtension == ".bmp")
                            {
                                picture.Save(fullLocalFilename, System.Drawing.Imaging.ImageFormat.Bmp);
                            }
                            else if (defaultExtension == ".png")
                            {
                                picture.Save(fullLocalFilename, System.Drawing.Imaging.ImageFormat.Png);
                            }
                            else if (defaultExtension == ".gif")
                            {
                                picture.Save(fullLocalFilename, System.Drawing.Imaging.ImageFormat.Gif);
                            }
                            else if (defaultExtension == ".tif")
                            {
                                picture.Save(fullLocalFilename, System.Drawing.Imaging.ImageFormat.Tiff);
                            }
                            else
                            {
                                picture.Save(fullLocalFilename, System.Drawing.Imaging.ImageFormat.Jpeg);
                            }
                            picture.Dispose();
                            // An image counts only if its file exists after saving.
                            if (File.Exists(fullLocalFilename))
                            {
                                SetStatusMessage(fullLocalFilename + " copied successfully");
                                eventLog.WriteLog(fullLocalFilename + " copied successfully");
                                photo_counter++;
                                scrubberControl1.Position = photo_counter;
                            }
                        }

                    }
                    // With no images saved, the scrubber stays where it was.
                    if (photo_counter > 0)
                    {
                        scrubberControl1.Position = scrubberControl1.MaxValue;
                    }
                    String returnMessage="";
                    // The wording changes with the count, for example "1 image transferred" and "5
                    // images transferred".
                    if (photo_counter == 1)
                    {
                        returnMessage = photo_counter.ToString() + " image transferred to " + outputPhotoFolder;
                    }
                    else if (photo_counter > 0)
                    {
                        returnMessage = photo_counter.ToString() + " images transferred to " + outputPhotoFolder;
                    }
                    else
                    {
                        returnMessage = "No images were transferred.";
                    }
                    SetStatusMessage(returnMessage);
                    eventLog.WriteLog(returnMessage);
                    // The summary dialog is modal. exportingPhotos is cleared only after it is
                    // closed, so no new photo export can start while it is open.
                    // Shown on the UI thread, as every dialog: under Mono, drawing on two
                    // threads at once corrupts memory.
                    this.Invoke((MethodInvoker)delegate
                    {
                        AlertBox alert = new AlertBox();
                        alert.OutputDirectory = outputPhotoFolder;
                        alert.SetStatusMessage(returnMessage);
                        alert.ShowDialog();
                        alert.Dispose();
                    });
                    // Both are reset after the dialog closes, ending the run.
                    exportingPhotos = false;
                    setRipButtonActive(false);
                }
                else
                {
                    // The rip button was never activated on this path, so only the flag is
                    // cleared.
                    exportingPhotos = false;
                    this.Invoke((MethodInvoker)delegate { MessageBox.Show("No albums were selected."); });
                }
            }
            catch (Exception ex)
            {
                // Any failure, including Photos being null, ends the run so another can start.
                exportingPhotos = false;
                setRipButtonActive(false);
                eventLog.WriteLog(ex.Message);
            }

        }

        /// <summary>
        /// Exports music from the selected iPod device to the output folder.
        /// </summary>
        /// <param name="onlySelected">True to export only selected tracks.</param>
        /// <param name="allPlaylists">True to export all playlists.</param>
        private void StartMusicRecover(bool onlySelected, bool allPlaylists)
        {
            // Sets up one music export run. It shows the warning box when iTunes import is on,
            // picks tracks or playlists, and hands the copy to StartMusicRecoverThread.
            try
            {
                // Kept in the field so Exporter_Completed later tells StartMetadataRecover which
                // mode this run used.
                onlySelectedTracks = onlySelected;
                // Only one music export runs at a time. _exporter stays non-null from here until
                // Exporter_Completed finishes or the copy thread fails.
                if (_exporter == null)
                {
                    setRipButtonActive(true);
                    WarningBox wb = new WarningBox();
                    if ((itunes == null) && (Properties.Settings.Default.EnableITunesImport == true))
                    {
                        //open iTunes in the background before displaying the dialog so that we're not waiting...
                        openITunes();
                    }
                    // With iTunes import off, || skips the dialog and the run starts at once. With
                    // it on, the user must accept the warning box.
                    if ((Properties.Settings.Default.EnableITunesImport == false) || wb.ShowDialog() == DialogResult.OK)
                    {
                        // A new exporter is created for each run, so the event handlers are
                        // attached to it afresh in StartMusicRecoverThread. A run declined
                        // earlier leaves bCanceled set, so it is cleared for this one.
                        _exporter = new IPodFileExporter(_iPod);
                        bCanceled = false;
                        if (onlySelected)
                        {
                            eventLog.WriteLog("Recovering Selected Tracks");
                            SetStatusMessage("Recovering Selected Tracks");
                            //Copy only selected
                            List<Track> tracksToCopy = new List<Track>();
                            // Collects the Track bound to every row whose column-0 checkbox is
                            // ticked.
                            foreach (DataGridViewRow dgvr in musicPanel1.dataGridView1.Rows)
                            {
                                if (((DataGridViewCheckBoxCell)dgvr.Cells[0]).Value == ((DataGridViewCheckBoxCell)dgvr.Cells[0]).TrueValue)
                                {
                                    Track t = (Track)dgvr.DataBoundItem;
                                    tracksToCopy.Add(t);
                                }
                            }
                            _exporter.SetTracksToCopy(tracksToCopy);
                        }
                        else
                        {
                            // Cleared first, so playlists from an earlier run are not exported
                            // again.
                            selectedPlaylists.Clear();
                            if (allPlaylists)
                            {
                                eventLog.WriteLog("Recovering All Playlists");
                                SetStatusMessage("Recovering All Playlists");
                                //Copy all by default
                                foreach (Playlist p in _iPod.Playlists)
                                {
                                    selectedPlaylists.Add(p);
                                }
                            }
                            else
                            {
                                eventLog.WriteLog("Recovering Selected Playlists");
                                SetStatusMessage("Recovering Selected Playlists");
                                // Uses every playlist selected in the device panel, not just the
                                // one shown in the grid.
                                foreach (Playlist p in devicePanel1.SelectedPlaylists)
                                {
                                    selectedPlaylists.Add(p);
                                }
                            }
                            _exporter.SetPlaylistsToCopy(selectedPlaylists);
                        }
                        setRipButtonActive(true);
                        // The copy runs on a new foreground thread that attaches handlers and
                        // calls PerformCopy.
                        Thread copyThread = new Thread(new ThreadStart(StartMusicRecoverThread));
                        copyThread.Start();
                    }
                    else
                    {
                        // Declining leaves bCanceled set; the next run clears it when it starts.
                        bCanceled = true;
                        SetStatusMessage("Recovery canceled");
                        eventLog.WriteLog("Recovery canceled.");
                        deviceInfo1.ShowRestoring = false;
                        setRipButtonActive(false);
                    }
                }
            }
            catch (Exception ex)
            {
                eventLog.WriteLog(ex.Message);
            }
        }

        private void openITunes()
        {
            // Creating the iTunes COM object happens on its own thread, so the UI thread isn't
            // held while the COM object is created.
            try
            {
                Thread iTunesThread = new Thread(new ThreadStart(openITunesThread));
                iTunesThread.Start();
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void openITunesThread()
        {
            // Starts timer2 on the UI thread, then creates the iTunes object. timer2_Tick notices
            // when itunes becomes non-null.
            try
            {
                // A forms timer ticks on the thread that runs the message loop, so it is started
                // there, on the UI thread.
                this.Invoke((MethodInvoker)delegate
                {
                    timer2 = new System.Windows.Forms.Timer();
                    timer2.Interval = 1000;
                    timer2.Tick += new EventHandler(timer2_Tick);
                    timer2.Start();
                });
                // itunes stays null until this returns, which is what timer2_Tick waits for.
                itunes = new iTunesAppClass();
            }
            catch (System.Runtime.InteropServices.COMException cex)
            {
                // A COM failure, such as iTunes not being available, is logged and reported in the
                // error dialog. timer2 then keeps ticking, because itunes stays null.
                eventLog.WriteLog(cex.Message);
                // Shown on the UI thread, as every dialog: under Mono, drawing on two
                // threads at once corrupts memory.
                this.Invoke((MethodInvoker)delegate
                {
                    ErrorDialog ed = new ErrorDialog();
                    ed.ShowDialog();
                    ed.Dispose();
                });
            }
            catch (Exception ex)
            {
                eventLog.WriteLog(ex.Message);
            }
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            try
            {
                // Example: if iTunes is ready after three ticks, the status shows "iTunes Version:
                // 0", then " 1", " 2", and finally the version followed by 3.
                String iTunes_version = "";
                if (itunes != null)
                {
                    iTunes_version = itunes.Version;
                    // Stopped once a version has been read, so this tick's message is the last
                    // one.
                    timer2.Stop();
                }
                // Shows the version, empty until iTunes is created, followed by a tick count that
                // grows each second until then.
                SetStatusMessage("iTunes Version: " + iTunes_version + " " + iTunesWaitTicks++);
            }
            catch (Exception ex)
            {
                eventLog.WriteLog(ex.Message);
            }
        }

        /// <summary>
        /// Thread method to copy music from the iPod device to the output folder.
        /// </summary>
        private void StartMusicRecoverThread()
        {
            // Body of the copy thread. It attaches the exporter's events, picks the output folder
            // and the naming rules, then runs PerformCopy.
            try
            {
                // Attached here because _exporter is a new object for each run.
                _exporter.Completed += new IPodFileExporter.CompletedEventHandler(Exporter_Completed);
                _exporter.ProgressErrorEvent += new IPodFileExporter.ProgressErrorEventHandler(Exporter_ProgressErrorEvent);
                _exporter.ProgressEvent += new IPodFileExporter.ProgressEventHandler(Exporter_ProgressEvent);
                tracksProcessed = 0;
				// The saved folder is used only when it is set and exists; otherwise a GizmoRip
				// folder in My Music is used.
				if (Properties.Settings.Default.ExportDirectory != "" && Directory.Exists(Properties.Settings.Default.ExportDirectory))
				{
					_exportDirectory = Properties.Settings.Default.ExportDirectory;
				}
				else
				{
					_exportDirectory = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.MyMusic), "GizmoRip");
				}
                // Creates the fallback folder, or any missing folder, before copying.
                if (!System.IO.Directory.Exists(_exportDirectory))
                {
                    System.IO.Directory.CreateDirectory(_exportDirectory);
                }
                ITunesImporters.ITunesSDKImporter iTunesImporter;
                // An importer is used only when iTunes import is enabled and it reports CanImport;
                // otherwise null is passed and nothing is imported.
                if (Properties.Settings.Default.EnableITunesImport == true)
                {
                    iTunesImporter = new ITunesImporters.ITunesSDKImporter();
                }
                else
                {
                    iTunesImporter = null;
                }
                // If CanImport is false, the copy still runs, just without an import.
                if (iTunesImporter != null && !iTunesImporter.CanImport)
                {
                    iTunesImporter = null;
                }
                // Read again at every run, so a preference change applies to the next export.
                ignoreExistingFiles = Properties.Settings.Default.IgnoreExistingFiles;
                IPodFileExporter.FilenameCollisionBehavior colBehaviour = IPodFileExporter.FilenameCollisionBehavior.UseNormalNaming;
                if (!ignoreExistingFiles)
                {
                    colBehaviour = IPodFileExporter.FilenameCollisionBehavior.AppendFileIndex;
                }
                outputMusicFolder = _exportDirectory;
                // The scrubber spans the number of tracks to copy, and Exporter_ProgressEvent
                // advances it one per track.
                scrubberControl1.MaxValue = (int)_exporter.TrackCount;
                track_counter = 0;
                // The exporter fills the bracketed fields of this pattern from each track. The
                // collision behavior chosen above decides what happens when a name is already
                // taken.
                _exporter.PerformCopy(_exportDirectory, "[AlbumArtist]\\[Album]\\[Title]", iTunesImporter, colBehaviour);
            }
            catch (Exception ex)
            {
                // A failure here ends the run; the state reset below matches what
                // Exporter_Completed does on success.
                eventLog.WriteLog(ex.Message);
                // The run has ended, so another may start, as after Exporter_Completed.
                _exporter = null;
                setRipButtonActive(false);
                deviceInfo1.ShowRestoring = false;
                SetStatusMessage("There was an error copying your music.");
            }
        }

        private void StartMetadataRecover(bool onlySelected)
        {
            // Builds the list of device tracks whose metadata should go to iTunes, then starts
            // StartMetadataRecoverThread. Keys are title, album, artist and length joined; the
            // thread builds the same key from iTunes fields, padding the time with padTimeString
            // so the lengths can compare.
            try
            {
				eventLog.WriteLog("Recovering Metadata");
                SetStatusMessage("Recovering Metadata");
                if (onlySelected)
                {
                    // Selected mode starts a new list from the checked rows.
                    selectedMetaDataTracks = new GTrackList();
                    foreach (DataGridViewRow dgvr in musicPanel1.dataGridView1.Rows)
                    {
                        if (((DataGridViewCheckBoxCell)dgvr.Cells[0]).Value == ((DataGridViewCheckBoxCell)dgvr.Cells[0]).TrueValue)
                        {
                            GTrack tmp = new GTrack();
                            tmp.track = (Track)dgvr.DataBoundItem;
                            // Example: title "A", album "B", artist "C" and length "00:03:25" give
                            // the key "ABC00:03:25".
                            tmp.TrackKey = tmp.track.Title + tmp.track.Album + tmp.track.Artist + tmp.track.Length;
                            selectedMetaDataTracks.Add(tmp);
                        }
                    }
                }
                else
                {
                    // After a playlist export, selectedPlaylists still holds that run's playlists,
                    // because Exporter_Completed calls this before clearing it. From the menu it
                    // is empty, and the device panel's selection is used instead.
                    if (selectedPlaylists.Count > 0)
                    {
                        foreach (Playlist pl in selectedPlaylists)
                        {
                            foreach (Track t in pl.Tracks)
                            {
                                String TrackKey = t.Title + t.Album + t.Artist + t.Length;
                                if (!selectedMetaDataTracks.Contains(TrackKey))
                                {
                                    GTrack gt = new GTrack();
                                    gt.TrackKey = TrackKey;
                                    gt.track = t;
                                    selectedMetaDataTracks.Add(gt);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Used when the menu item starts recovery with no export run before it.
                        foreach (Playlist pl in devicePanel1.SelectedPlaylists)
                        {
                            foreach (Track t in pl.Tracks)
                            {
                                String TrackKey = t.Title + t.Album + t.Artist + t.Length;
                                if (!selectedMetaDataTracks.Contains(TrackKey))
                                {
                                    GTrack gt = new GTrack();
                                    gt.TrackKey = TrackKey;
                                    gt.track = t;
                                    selectedMetaDataTracks.Add(gt);
                                }
                            }
                        }
                    }
                }
                // Matching against the whole iTunes library runs off the UI thread.
                Thread restoreMetadataThread = new Thread(new ThreadStart(StartMetadataRecoverThread));
                restoreMetadataThread.Start();
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }

        }

        private void StartMetadataRecoverThread()
        {
            // Writes metadata from matching device tracks into the iTunes library: comment, play
            // count, rating, last played date and volume adjustment.
            try
            {
                // Creates the iTunes object if openITunes has not already done so. That makes the
                // call wait for iTunes on this thread.
                if (itunes == null)
                {
                    itunes = new iTunesLib.iTunesAppClass();
                }
                SetStatusMessage("Recovering metadata...");
                //Get complete list of tracks in current library
                IITTrackCollection lib = itunes.LibraryPlaylist.Tracks;

                // The iTunes collection's indices run from Count down to 1, as the loop below
                // uses.
                int libCount = lib.Count;

                String tmpString = "";
                int metadata_recovered = 0;
                // Walks the library from its last track to its first.
                for (int i = libCount; i > 0; i--)
                {
                    //Pick only music tracks
                    if (lib[i].Kind == ITTrackKind.ITTrackKindFile)
                    {
                        // Built in the same order as TrackKey. padTimeString brings the iTunes
                        // time to the hh:mm:ss width so it can match the device length.
                        String tmpKey = lib[i].Name + lib[i].Album + lib[i].Artist + padTimeString(lib[i].Time);
                        // Every library file track is compared with every selected key. Two
                        // library copies of one song are both updated and both counted.
                        foreach (GTrack t in selectedMetaDataTracks.list)
                        {
                            if (tmpKey == t.TrackKey)
                            {
                                lib[i].Comment = t.track.Comment;
                                lib[i].PlayedCount = t.track.PlayCount;
                                lib[i].Rating = t.track.Rating.StarRating * 20; //rating x 20 is iTunes' rating (0-100)
                                lib[i].PlayedDate = t.track.DateLastPlayed.DateTime;
                                lib[i].VolumeAdjustment = t.track.VolumeAdjustment;
                                tmpString = "Metadata recovered for " + t.track.Title + ", " + t.track.Album;
                                eventLog.WriteLog(tmpString);
                                SetStatusMessage(tmpString);
                                // Counts matches, not distinct device tracks.
                                metadata_recovered++;
                            }                                
                        }
                    }
                }
                SetStatusMessage("Metadate has been updated for " + metadata_recovered + " tracks.");
            }
            catch (Exception ex)
            {
                eventLog.WriteLog(ex.Message);
            }
        }
        /// <summary>
        /// Processes an individual track during music export.
        /// </summary>
        private void Exporter_ProgressEvent(SharePodLib.Parsers.iTunesDB.Track track)
        {
            // Runs for each track the exporter copies. It moves the scrubber, shows percent
            // complete and logs the track, after first enforcing the unregistered limit.
            try
            {
                // Unregistered copies pass nine tracks. At the tenth event track_counter is 9, the
                // registration form opens, and the copy stops unless a valid code is then found.
                // Once registered, later events take the else branch.
                if (!bValidCodeFound && track_counter>=9)
                {
                    // Shown on the UI thread, as every dialog: under Mono, drawing on two
                    // threads at once corrupts memory.
                    this.Invoke((MethodInvoker)delegate
                    {
                        RegistrationForm rf = new RegistrationForm();
                        rf.ShowCountdown = true;
                        rf.ShowDialog();
                        rf.Dispose();
                    });
                    // Reads the registry again, so a code entered in the form takes effect
                    // immediately.
                    checkForRegistrationCode();
                    if (!bValidCodeFound)
                    {
                        // The track that raised this event is not counted, because the else branch
                        // did not run for it.
                        this._exporter.StopCopying();
                    }
                }
                else
                {
                    // The scrubber gets the count before the increment, and the percentage below
                    // uses the count after it.
                    scrubberControl1.Position = track_counter++;
                    // Example: with 40 tracks, the tenth event computes 10 / 40 * 100 = 25, shown
                    // as "25% Complete". One of 3 gives 33.33, rounded by Convert.ToInt32 to 33.
                    double percentComplete = Convert.ToInt32(((double)track_counter / _exporter.TrackCount) * 100);
                    String progressMessage = percentComplete.ToString() + "% Complete";
                    setProgressStatusMessage(progressMessage);
                    eventLog.WriteLog(string.Format("{0} - {1}", track.Artist, track.Title));
                    SetStatusMessage(string.Format("{0} - {1}", track.Artist, track.Title));
                    // Lets queued window messages run on the calling thread between tracks.
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void Exporter_ProgressErrorEvent(Track track, string errorMessage)
        {
            // Logs the failing track and the exporter's message indented under it. The copy goes
            // on with the next track.
            try
            {
                eventLog.WriteLog(string.Format("{0} - {1}", track.Artist, track.Title));
                eventLog.WriteLog("\t" + errorMessage);
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// Called when the export process completes or is cancelled.
        /// </summary>
        private void Exporter_Completed(string message)
        {
            // Ends a music run. It starts metadata recovery when allowed, reports the exporter's
            // result in the status bar, log and a modal dialog, then clears the run state so
            // another export can begin.
            try
            {
                // A canceled run, through Stop Recovery or the warning box, never updates iTunes.
                if (!bCanceled && Properties.Settings.Default.EnableITunesImport == true)
                {
                    StartMetadataRecover(onlySelectedTracks);
                }
                // Cleared after StartMetadataRecover has copied these playlists' tracks into its
                // key list.
                selectedPlaylists.Clear();
                // _exporter's Result is read before _exporter is set to null further down.
                SetStatusMessage(_exporter.Result.ToString());
                eventLog.WriteLog(_exporter.Result.ToString());
                // Shown on the UI thread, as every dialog: under Mono, drawing on two
                // threads at once corrupts memory.
                this.Invoke((MethodInvoker)delegate
                {
                    AlertBox alert = new AlertBox();
                    alert.OutputDirectory = _exportDirectory;
                    alert.SetStatusMessage(_exporter.Result.ToString());
                    alert.ShowDialog();
                    alert.Dispose();
                });
                setRipButtonActive(false);
                deviceInfo1.ShowRestoring = false;
                _exporter = null;
                // bCanceled is set by Stop Recovery or by declining the warning box. It is cleared
                // here, at the end of a completed run, and when a run starts.
                bCanceled = false;
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private String padTimeString(String time)
        {
            // Left-pads an iTunes time to the hh:mm:ss width. Examples: "45" becomes "00:00:45",
            // "3:25" becomes "00:03:25", "12:05" becomes "00:12:05", "1:02:03" becomes "01:02:03".
            // Lengths of 0 or 1, or a null input (which throws and is logged), return "".
            String retVal = "";
            try
            {
                // Each length gets just enough of "00:00:" in front to reach eight characters.
                if (time.Length == 2)
                {
                    retVal = "00:00:" + time;
                }
                else if (time.Length == 3)
                {
                    retVal = "00:00" + time;
                }
                else if (time.Length == 4)
                {
                    retVal = "00:0" + time;
                }
                else if (time.Length == 5)
                {
                    retVal = "00:" + time;
                }
                else if (time.Length == 6)
                {
                    retVal = "00" + time;
                }
                else if (time.Length == 7)
                {
                    retVal = "0" + time;
                }
                else if (time.Length >= 8)
                {
                    // Eight or more characters are returned unchanged.
                    retVal = time;
                }
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
            // "" never equals a time part of a key, so such tracks do not match.
            return retVal;
        }

        private void closeApp()
        {
            // Close goes through Form1_FormClosed, which saves and unlocks the current device.
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        /// <summary>
        /// No try here; StartRecover catches and logs its own errors.
        /// </summary>
        private void buttonRipFiles_MouseUp(object sender, MouseEventArgs e)
        {
            StartRecover();
        }

        private void searchForIPodsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts another background search; its results replace _iPods.
            try
            {
                startIPodSearch();
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void recoverSelectedPlaylistsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Same as the music panel's playlist recovery: the device panel's selected
                // playlists.
                StartMusicRecover(false, false);
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void recoverSelectedTracksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Exports the ticked rows of the track grid.
                StartMusicRecover(true, false);
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void recoverPhotosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Exports photos from any tab, unlike Rip Files, which does so only on the photos tab.
            try
            {
                StartPhotoRecover();
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void stopRecoveryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Stops a running music export. A photo export runs to its end.
            try
            {
                if (_exporter != null)
                {
                    _exporter.StopCopying();
                    // Set after StopCopying so Exporter_Completed skips metadata recovery for this
                    // run.
                    bCanceled = true;
                }
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void openOutputFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The folder opened depends on the active tab; see openOutputMusicFolder.
                openOutputMusicFolder();
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void recoverMetadataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Ticked tracks in the grid pick selected mode; otherwise the device panel's
                // selected playlists are used.
                StartMetadataRecover(musicPanel1.AreTracksSelected);
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The message is shown just before Close runs.
            try
            {
                SetStatusMessage("Closing GizmoRip...");
                closeApp();
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same steps as the Preferences tab button.
            try
            {
                reset_tabs();
                buttonPreferences.BackgroundImage = Properties.Resources.button_preferences_active;
                PreferencesDlg dlg = new PreferencesDlg();
                dlg.loadValues();
                dlg.ShowDialog();
                buttonPreferences.BackgroundImage = Properties.Resources.button_preferences;
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void showEventLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only shows the log window; its contents are kept.
            try
            {
                eventLog.Visible = true;
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void aboutGizmoRipToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the about box modally; unlike the other handlers, there is no try here.
            AboutDlg aboutDlg = new AboutDlg();
            aboutDlg.ShowDialog();
        }

        private void fAQsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Program.Open is given a fixed web address, and any failure is ignored.
            try
            {
                Program.Open("http://www.vendor.example/store.php");
            }
            catch (Exception ex)
            {
            }
        }

        private void visitCalvetocomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Same as the FAQ item with another address; failures are ignored.
                Program.Open("http://www.vendor.example/index.php");
            }
            catch (Exception ex)
            {
            }
        }

        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void purchaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the registration form without the countdown shown during export, then rechecks
            // the saved code so the Register item hides on success.
            try
            {
                RegistrationForm rf = new RegistrationForm();
                rf.ShowCountdown = false;
                rf.ShowDialog();
                // Runs after the modal form closes, so a code just entered is picked up.
                checkForRegistrationCode();
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void minimize_window()
        {
            try
            {
                // Uses the form's own state, since there is no system title bar.
                this.WindowState = FormWindowState.Minimized;
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void maximize_window()
        {
            // Toggles between normal and maximized, then recomputes widthOffset and repaints.
            try
            {
                // Any state other than Normal, including Minimized, goes back to Normal.
                if (this.WindowState == FormWindowState.Normal)
                {
                    this.WindowState = FormWindowState.Maximized;
                }
                else
                {
                    this.WindowState = FormWindowState.Normal;
                }
                updateForm();
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void updateForm()
        {
            // Recomputes widthOffset from the current width and forces an immediate repaint.
            try
            {
                int width = this.Width;
                // Only widths between 350 and 10000 are used. Example: a 1920-pixel maximized
                // window gives widthOffset 1820.
                if (width < 10000 && width > 350)
                {
                    widthOffset = this.Width - 100;
                }
                UpdateWindow(this.Handle);
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

        private void openOutputMusicFolder()
        {
            // Opens the folder of the last export of the kind matching the active tab. Before any
            // export of that kind has started, nothing is opened.
            try
            {
                // On the photos tab only the photo folder is considered, even if music was
                // exported earlier.
                if (photosPanelActive)
                {
                    if (outputPhotoFolder != "" && System.IO.Directory.Exists(outputPhotoFolder))
                    {
                        Program.Open(outputPhotoFolder);
                    }
                }
                else if (!preferencesPanelActive)
                {
                    if (outputMusicFolder != "" && System.IO.Directory.Exists(outputMusicFolder))
                    {
                        Program.Open(outputMusicFolder);
                    }
                }
            }
            catch (Exception ex)
            {
                if (eventLog != null) 
                { 
                    eventLog.WriteLog(ex.Message); 
                }
            }
        }

    }
}
