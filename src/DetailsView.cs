/*
 * Shows one iPod track's details in a borderless, always-on-top window that the user drags by its
 * surface and closes with the small panel at its top right. Setting CurrentTrack fills the labels.
 * When _iPod is set, it also starts a thread that pulls embedded cover art with TagLib, reading
 * the track file in place or from a temporary copy. The decoded image returns to the UI thread
 * through showArtwork. When no usable picture is found, a bundled placeholder image is shown
 * instead.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Threading;

using SharePodLib;
using SharePodLib.Parsers.iTunesDB;

namespace gizmorip4
{
	public class DetailsView : System.Windows.Forms.Form
	{
        /// <summary>
        /// Must be assigned before CurrentTrack for artwork to load, because it supplies the device
        /// file system used to reach the track file.
        /// </summary>
        public IPod _iPod;
        private Track _track;
        /// <summary>
        /// Optional. When null, errors caught in updateLabels and loadTempFile are dropped without
        /// a trace.
        /// </summary>
        public EventLog eventLog;
        /// <summary>
        /// Cursor offset inside the form when the drag began, taken from form_MouseDown and set to
        /// (-1, -1) on release.
        /// </summary>
        private Point clickPoint;
        /// <summary>
        /// True between a press and a release on a hooked control. form_MouseMove moves the window
        /// only while this is set.
        /// </summary>
        private bool bMoving;

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblArtist;
        private System.Windows.Forms.Label lblAlbum;
        private System.Windows.Forms.Label lblTypeLabel;
        private System.Windows.Forms.Label lblSizeLabel;
        private System.Windows.Forms.Label lblBitrateLabel;
        private System.Windows.Forms.Label lblSampleRateLabel;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.Label lblBitrate;
        private System.Windows.Forms.Label lblSampleRate;
        private System.Windows.Forms.Label lblLastPlayedLabel;
        private System.Windows.Forms.Label lblDateAddedLabel;
        private System.Windows.Forms.Label lblDateLastModifiedLabel;
        private System.Windows.Forms.Label lblPlayCountLabel;
        private System.Windows.Forms.Label lblLastPlayed;
        private System.Windows.Forms.Label lblDateAdded;
        private System.Windows.Forms.Label lblDateLastModified;
        private System.Windows.Forms.Label lblPlayCount;
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox albumArtwork;

		public DetailsView()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Form pixels drawn in exactly this colour are shown see-through.
            this.TransparencyKey = System.Drawing.Color.FromArgb(255, 0, 220);

            // Transparent labels let the form's background image show behind their text.
            lblTitle.BackColor = System.Drawing.Color.Transparent;
            lblAlbum.BackColor = System.Drawing.Color.Transparent;
            lblArtist.BackColor = System.Drawing.Color.Transparent;
            lblBitrate.BackColor = System.Drawing.Color.Transparent;
            lblBitrateLabel.BackColor = System.Drawing.Color.Transparent;
            lblLastPlayed.BackColor = System.Drawing.Color.Transparent;
            lblLastPlayedLabel.BackColor = System.Drawing.Color.Transparent;
            lblPlayCount.BackColor = System.Drawing.Color.Transparent;
            lblPlayCountLabel.BackColor = System.Drawing.Color.Transparent;
            lblSampleRate.BackColor = System.Drawing.Color.Transparent;
            lblSampleRateLabel.BackColor = System.Drawing.Color.Transparent;
            lblSize.BackColor = System.Drawing.Color.Transparent;
            lblSizeLabel.BackColor = System.Drawing.Color.Transparent;
            lblType.BackColor = System.Drawing.Color.Transparent;
            lblTypeLabel.BackColor = System.Drawing.Color.Transparent;
            lblDateLastModified.BackColor = System.Drawing.Color.Transparent;
            lblDateLastModifiedLabel.BackColor = System.Drawing.Color.Transparent;
            lblDateAdded.BackColor = System.Drawing.Color.Transparent;
            lblDateAddedLabel.BackColor = System.Drawing.Color.Transparent;

            // Only the form itself is hooked here, so dragging works on the form surface but not
            // over the labels or the artwork box.
            setMouseHandlers(this);
		}

        public Track CurrentTrack
        {
           get { return this._track; }
            // Every assignment refreshes the labels and, when _iPod is set, starts another artwork
            // thread. A null track leaves the labels as they were.
            set
            {
                this._track = value;
                this.updateLabels();
            }
        }

        private void updateLabels()
        {
           try
            {
                if (_track != null)
                {
                    lblTitle.Text = _track.Title + " " + _track.Length;
                    lblArtist.Text = _track.Artist;
                    lblAlbum.Text = _track.Album;
                    lblSize.Text = _track.FileSize.ToString();
                    lblType.Text = _track.FileType;
                    lblSampleRate.Text = _track.SampleRate.ToString();

                    // The thread reads the _track and _iPod fields when it runs, not when it is
                    // started. If CurrentTrack is assigned again quickly, the thread may load the
                    // newer track. The labels below are filled while the artwork loads.
                    if (_iPod != null)
                    {
                        //  Get the file & tag info
                        System.Threading.Thread loader =
                            new System.Threading.Thread(new System.Threading.ThreadStart(loadArtworkThread));
                            loader.Start();
                    }

                    lblLastPlayed.Text = _track.DateLastPlayed.ToString();
                    lblPlayCount.Text = _track.PlayCount.ToString();
                    lblDateLastModified.Text = _track.DateLastModified.ToString();
                    lblDateAdded.Text = _track.DateAdded.ToString();
                    lblBitrate.Text = _track.Bitrate.ToString();
                }
            }
            catch (Exception err)
            {
                if (this.eventLog != null)
                {
                    eventLog.WriteLog(err.Message);
                }
            }
        }

        private void panel1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Close();
        }

        private void setMouseHandlers(Object target)
        {
            // The check uses the exact runtime type, so a subclass of DetailsView or PictureBox
            // matches neither branch and gets no handlers.
            if (target.GetType() == typeof(DetailsView))
            {
                ((Form)target).MouseMove += new
                    System.Windows.Forms.MouseEventHandler(form_MouseMove);
                ((Form)target).MouseUp += new
                    System.Windows.Forms.MouseEventHandler(form_MouseUp);
                ((Form)target).MouseDown += new
                    System.Windows.Forms.MouseEventHandler(form_MouseDown);
            }
            else if (target.GetType() == typeof(PictureBox))
            {
                ((PictureBox)target).MouseMove += new
                    System.Windows.Forms.MouseEventHandler(form_MouseMove);
                ((PictureBox)target).MouseUp += new
                    System.Windows.Forms.MouseEventHandler(form_MouseUp);
                ((PictureBox)target).MouseDown += new
                    System.Windows.Forms.MouseEventHandler(form_MouseDown);
            }
        }

        private void form_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (bMoving)
            {
                // The window's top-left is placed at the screen cursor minus the offset recorded
                // at the press. For example, a press at (20, 10) with the cursor now at (500, 300)
                // puts the form at (480, 290). The borderless style makes the client offset equal
                // the window offset.
                Point p = Control.MousePosition;
                p.X = p.X - clickPoint.X;
                p.Y = p.Y - clickPoint.Y;
                this.Location = p;
            }
        }

        private void form_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // e.X and e.Y are relative to the control that raised the event, which is the form
            // itself here.
            bMoving = true;
            clickPoint.X = e.X;
            clickPoint.Y = e.Y;
        }

        private void form_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            bMoving = false;
            clickPoint.X = -1;
            clickPoint.Y = -1;
        }

        private void loadArtworkThread()
        {
            // Any drive letter other than "/" is joined to the track path by plain string
            // concatenation and read in place. "/" instead routes through loadTempFile, which
            // copies the file off the device first.
            if (_iPod.FileSystem.DriveLetter != "/")
            {
                this.displayAlbumArtwork(_iPod.FileSystem.DriveLetter + _track.FilePath);
            }
            else
            {
                this.loadTempFile(_track.FilePath);
            }

        }

        private void displayAlbumArtwork(string filename)
        {
            // A missing file shows nothing, so the previous artwork stays on screen.
            if (File.Exists(filename))
            {
                try
                {
                    TagLib.File file = TagLib.File.Create(filename);
                    bool isSuccess = false;
                    string outfile = "";
                    // Only the first embedded picture is used. A picture of 100 bytes or fewer
                    // counts as no artwork and leads to the placeholder.
                    if (file.Tag.Pictures.Length > 0)
                    {
                        if (file.Tag.Pictures[0].Data.Count > 100) // some bug in TagLib for M4A
                        {
                            // GetTempFileName creates an empty file and returns its name. The
                            // picture bytes are written there so that Bitmap can load them from a
                            // path.
                            outfile = System.IO.Path.GetTempFileName();
                            File.WriteAllBytes(outfile, file.Tag.Pictures[0].Data.Data);
                            isSuccess = true;
                        }
                    }

                    if (isSuccess)
                    {
                        // GDI+ keeps the source file locked while a Bitmap read from it is alive,
                        // so a copy is shown and the temp file deleted.
                        Bitmap artwork;
                        using (Bitmap saved = new Bitmap(outfile))
                        {
                            // The copy is made inside the using block so that it holds its own
                            // pixels once the file-backed bitmap is disposed.
                            artwork = new Bitmap(saved);
                        }
                        File.Delete(outfile);
                        showArtwork(artwork);
                    }
                    else
                    {
                        showArtwork(gizmorip4.Properties.Resources.no_artwork_found);
                    }
                }
                catch (Exception)
                {
                    // A failure in tag reading, file writing or image decoding shows the
                    // placeholder instead of ending the loader thread.
                    showArtwork(gizmorip4.Properties.Resources.no_artwork_found);
                }
            }
        }

        /// <summary>
        /// The artwork is read on the loader thread and shown on the UI thread. A window closed
        /// meanwhile shows nothing.
        /// </summary>
        private void showArtwork(Image artwork)
        {
            if (this.InvokeRequired)
            {
                if (!this.IsDisposed)
                {
                    // BeginInvoke does not wait, so the loader thread finishes at once. The queued
                    // call re-enters this method on the UI thread, where InvokeRequired is false.
                    this.BeginInvoke(new Action<Image>(showArtwork), artwork);
                }
                return;
            }
            albumArtwork.BackgroundImage = artwork;
            // Zoom scales the image to fit the 41x41 box while keeping its aspect ratio.
            albumArtwork.BackgroundImageLayout = ImageLayout.Zoom;
        }

        private void loadTempFile(string filename)
        {
            try
            {
                // All temporary copies share a GizmoRip folder under the user's temp path, created
                // on first use.
                string tempfolder = Path.Combine(Path.GetTempPath(), "GizmoRip");
                if (!Directory.Exists(tempfolder))
                {
                    Directory.CreateDirectory(tempfolder);
                }
                // A new GUID gives each load its own file. TagLib.File.Create picks its format
                // reader from this extension, so the track's own is kept.
                string tempfile = Path.Combine(tempfolder, Guid.NewGuid().ToString() + Path.GetExtension(filename));
                // The copy completes before displayAlbumArtwork opens the file.
                _iPod.FileSystem.CopyFileFromDevice(Path.Combine(_iPod.FileSystem.DriveLetter, filename), tempfile);
                this.displayAlbumArtwork(tempfile);
                // Deleting here is possible because any artwork has already been copied into
                // memory. An exception from the copy or the read jumps to the catch, so the delete
                // is not reached.
                File.Delete(tempfile);
            }
            catch (Exception e)
            {
                if (this.eventLog != null)
                {
                    eventLog.WriteLog(e.Message);
                }
            }
        }
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here. The artwork image set on albumArtwork
			// is not touched by this method.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailsView));
            lblTitle = new System.Windows.Forms.Label();
            lblArtist = new System.Windows.Forms.Label();
            lblAlbum = new System.Windows.Forms.Label();
            lblTypeLabel = new System.Windows.Forms.Label();
            lblSizeLabel = new System.Windows.Forms.Label();
            lblBitrateLabel = new System.Windows.Forms.Label();
            lblSampleRateLabel = new System.Windows.Forms.Label();
            lblType = new System.Windows.Forms.Label();
            lblSize = new System.Windows.Forms.Label();
            lblBitrate = new System.Windows.Forms.Label();
            lblSampleRate = new System.Windows.Forms.Label();
            lblLastPlayedLabel = new System.Windows.Forms.Label();
            lblDateAddedLabel = new System.Windows.Forms.Label();
            lblDateLastModifiedLabel = new System.Windows.Forms.Label();
            lblPlayCountLabel = new System.Windows.Forms.Label();
            lblLastPlayed = new System.Windows.Forms.Label();
            lblDateAdded = new System.Windows.Forms.Label();
            lblDateLastModified = new System.Windows.Forms.Label();
            lblPlayCount = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.albumArtwork = new System.Windows.Forms.PictureBox();
            (( System.ComponentModel.ISupportInitialize )( this.albumArtwork ) ).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point( 74, 13 );
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size( 41, 13 );
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "label1";
            // 
            // lblArtist
            // 
            this.lblArtist.AutoSize = true;
            this.lblArtist.ForeColor = System.Drawing.Color.White;
            this.lblArtist.Location = new System.Drawing.Point( 74, 27 );
            this.lblArtist.Name = "lblArtist";
            this.lblArtist.Size = new System.Drawing.Size( 35, 13 );
            this.lblArtist.TabIndex = 0;
            this.lblArtist.Text = "label1";
            // 
            // lblAlbum
            // 
            this.lblAlbum.AutoSize = true;
            this.lblAlbum.ForeColor = System.Drawing.Color.White;
            this.lblAlbum.Location = new System.Drawing.Point( 74, 41 );
            this.lblAlbum.Name = "lblAlbum";
            this.lblAlbum.Size = new System.Drawing.Size( 35, 13 );
            this.lblAlbum.TabIndex = 0;
            this.lblAlbum.Text = "label1";
            // 
            // lblTypeLabel
            // 
            this.lblTypeLabel.AutoSize = true;
            this.lblTypeLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.lblTypeLabel.ForeColor = System.Drawing.Color.White;
            this.lblTypeLabel.Location = new System.Drawing.Point( 12, 70 );
            this.lblTypeLabel.Name = "lblTypeLabel";
            this.lblTypeLabel.Size = new System.Drawing.Size( 39, 13 );
            this.lblTypeLabel.TabIndex = 0;
            this.lblTypeLabel.Text = "Type:";
            // 
            // lblSizeLabel
            // 
            this.lblSizeLabel.AutoSize = true;
            this.lblSizeLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.lblSizeLabel.ForeColor = System.Drawing.Color.White;
            this.lblSizeLabel.Location = new System.Drawing.Point( 12, 83 );
            this.lblSizeLabel.Name = "lblSizeLabel";
            this.lblSizeLabel.Size = new System.Drawing.Size( 35, 13 );
            this.lblSizeLabel.TabIndex = 0;
            this.lblSizeLabel.Text = "Size:";
            // 
            // lblBitrateLabel
            // 
            this.lblBitrateLabel.AutoSize = true;
            this.lblBitrateLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.lblBitrateLabel.ForeColor = System.Drawing.Color.White;
            this.lblBitrateLabel.Location = new System.Drawing.Point( 12, 96 );
            this.lblBitrateLabel.Name = "lblBitrateLabel";
            this.lblBitrateLabel.Size = new System.Drawing.Size( 57, 13 );
            this.lblBitrateLabel.TabIndex = 0;
            this.lblBitrateLabel.Text = "Bit Rate:";
            // 
            // lblSampleRateLabel
            // 
            this.lblSampleRateLabel.AutoSize = true;
            this.lblSampleRateLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.lblSampleRateLabel.ForeColor = System.Drawing.Color.White;
            this.lblSampleRateLabel.Location = new System.Drawing.Point( 12, 109 );
            this.lblSampleRateLabel.Name = "lblSampleRateLabel";
            this.lblSampleRateLabel.Size = new System.Drawing.Size( 83, 13 );
            this.lblSampleRateLabel.TabIndex = 0;
            this.lblSampleRateLabel.Text = "Sample Rate:";
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.ForeColor = System.Drawing.Color.White;
            this.lblType.Location = new System.Drawing.Point( 52, 70 );
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size( 35, 13 );
            this.lblType.TabIndex = 0;
            this.lblType.Text = "label1";
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.ForeColor = System.Drawing.Color.White;
            this.lblSize.Location = new System.Drawing.Point( 48, 83 );
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size( 35, 13 );
            this.lblSize.TabIndex = 0;
            this.lblSize.Text = "label1";
            // 
            // lblBitrate
            // 
            this.lblBitrate.AutoSize = true;
            this.lblBitrate.ForeColor = System.Drawing.Color.White;
            this.lblBitrate.Location = new System.Drawing.Point( 70, 96 );
            this.lblBitrate.Name = "lblBitrate";
            this.lblBitrate.Size = new System.Drawing.Size( 35, 13 );
            this.lblBitrate.TabIndex = 0;
            this.lblBitrate.Text = "label1";
            // 
            // lblSampleRate
            // 
            this.lblSampleRate.AutoSize = true;
            this.lblSampleRate.ForeColor = System.Drawing.Color.White;
            this.lblSampleRate.Location = new System.Drawing.Point( 96, 109 );
            this.lblSampleRate.Name = "lblSampleRate";
            this.lblSampleRate.Size = new System.Drawing.Size( 35, 13 );
            this.lblSampleRate.TabIndex = 0;
            this.lblSampleRate.Text = "label1";
            // 
            // lblLastPlayedLabel
            // 
            this.lblLastPlayedLabel.AutoSize = true;
            this.lblLastPlayedLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.lblLastPlayedLabel.ForeColor = System.Drawing.Color.White;
            this.lblLastPlayedLabel.Location = new System.Drawing.Point( 216, 70 );
            this.lblLastPlayedLabel.Name = "lblLastPlayedLabel";
            this.lblLastPlayedLabel.Size = new System.Drawing.Size( 77, 13 );
            this.lblLastPlayedLabel.TabIndex = 0;
            this.lblLastPlayedLabel.Text = "Last Played:";
            // 
            // lblDateAddedLabel
            // 
            this.lblDateAddedLabel.AutoSize = true;
            this.lblDateAddedLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.lblDateAddedLabel.ForeColor = System.Drawing.Color.White;
            this.lblDateAddedLabel.Location = new System.Drawing.Point( 216, 83 );
            this.lblDateAddedLabel.Name = "lblDateAddedLabel";
            this.lblDateAddedLabel.Size = new System.Drawing.Size( 78, 13 );
            this.lblDateAddedLabel.TabIndex = 0;
            this.lblDateAddedLabel.Text = "Date Added:";
            // 
            // lblDateLastModifiedLabel
            // 
            this.lblDateLastModifiedLabel.AutoSize = true;
            this.lblDateLastModifiedLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.lblDateLastModifiedLabel.ForeColor = System.Drawing.Color.White;
            this.lblDateLastModifiedLabel.Location = new System.Drawing.Point( 216, 96 );
            this.lblDateLastModifiedLabel.Name = "lblDateLastModifiedLabel";
            this.lblDateLastModifiedLabel.Size = new System.Drawing.Size( 87, 13 );
            this.lblDateLastModifiedLabel.TabIndex = 0;
            this.lblDateLastModifiedLabel.Text = "Last Modified:";
            // 
            // lblPlayCountLabel
            // 
            this.lblPlayCountLabel.AutoSize = true;
            this.lblPlayCountLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.lblPlayCountLabel.ForeColor = System.Drawing.Color.White;
            this.lblPlayCountLabel.Location = new System.Drawing.Point( 216, 109 );
            this.lblPlayCountLabel.Name = "lblPlayCountLabel";
            this.lblPlayCountLabel.Size = new System.Drawing.Size( 72, 13 );
            this.lblPlayCountLabel.TabIndex = 0;
            this.lblPlayCountLabel.Text = "Play Count:";
            // 
            // lblLastPlayed
            // 
            this.lblLastPlayed.AutoSize = true;
            this.lblLastPlayed.ForeColor = System.Drawing.Color.White;
            this.lblLastPlayed.Location = new System.Drawing.Point( 294, 70 );
            this.lblLastPlayed.Name = "lblLastPlayed";
            this.lblLastPlayed.Size = new System.Drawing.Size( 35, 13 );
            this.lblLastPlayed.TabIndex = 0;
            this.lblLastPlayed.Text = "label1";
            // 
            // lblDateAdded
            // 
            this.lblDateAdded.AutoSize = true;
            this.lblDateAdded.ForeColor = System.Drawing.Color.White;
            this.lblDateAdded.Location = new System.Drawing.Point( 295, 83 );
            this.lblDateAdded.Name = "lblDateAdded";
            this.lblDateAdded.Size = new System.Drawing.Size( 35, 13 );
            this.lblDateAdded.TabIndex = 0;
            this.lblDateAdded.Text = "label1";
            // 
            // lblDateLastModified
            // 
            this.lblDateLastModified.AutoSize = true;
            this.lblDateLastModified.ForeColor = System.Drawing.Color.White;
            this.lblDateLastModified.Location = new System.Drawing.Point( 304, 96 );
            this.lblDateLastModified.Name = "lblDateLastModified";
            this.lblDateLastModified.Size = new System.Drawing.Size( 35, 13 );
            this.lblDateLastModified.TabIndex = 0;
            this.lblDateLastModified.Text = "label1";
            // 
            // lblPlayCount
            // 
            this.lblPlayCount.AutoSize = true;
            this.lblPlayCount.ForeColor = System.Drawing.Color.White;
            this.lblPlayCount.Location = new System.Drawing.Point( 289, 109 );
            this.lblPlayCount.Name = "lblPlayCount";
            this.lblPlayCount.Size = new System.Drawing.Size( 35, 13 );
            this.lblPlayCount.TabIndex = 0;
            this.lblPlayCount.Text = "label1";
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = gizmorip4.Properties.Resources.detail_exit;
            this.panel1.Location = new System.Drawing.Point( 416, 4 );
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size( 15, 15 );
            this.panel1.TabIndex = 1;
            this.panel1.MouseUp += new System.Windows.Forms.MouseEventHandler( this.panel1_MouseUp );
            // 
            // albumArtwork
            // 
            this.albumArtwork.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.albumArtwork.Location = new System.Drawing.Point( 18, 16 );
            this.albumArtwork.Name = "albumArtwork";
            this.albumArtwork.Size = new System.Drawing.Size( 41, 41 );
            this.albumArtwork.TabIndex = 2;
            this.albumArtwork.TabStop = false;
            // 
            // DetailsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = gizmorip4.Properties.Resources.details_dialog;
            this.ClientSize = new System.Drawing.Size( 435, 143 );
            this.Controls.Add( this.albumArtwork );
            this.Controls.Add( this.panel1 );
            this.Controls.Add( this.lblPlayCount );
            this.Controls.Add( this.lblPlayCountLabel );
            this.Controls.Add( this.lblSampleRate );
            this.Controls.Add( this.lblSampleRateLabel );
            this.Controls.Add( this.lblDateLastModified );
            this.Controls.Add( this.lblDateLastModifiedLabel );
            this.Controls.Add( this.lblBitrate );
            this.Controls.Add( this.lblBitrateLabel );
            this.Controls.Add( this.lblDateAdded );
            this.Controls.Add( this.lblLastPlayed );
            this.Controls.Add( this.lblDateAddedLabel );
            this.Controls.Add( this.lblLastPlayedLabel );
            this.Controls.Add( this.lblSize );
            this.Controls.Add( this.lblType );
            this.Controls.Add( this.lblSizeLabel );
            this.Controls.Add( this.lblTypeLabel );
            this.Controls.Add( this.lblAlbum );
            this.Controls.Add( this.lblArtist );
            this.Controls.Add( this.lblTitle );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ( ( System.Drawing.Icon )( resources.GetObject( "$this.Icon" ) ) );
            this.MaximumSize = new System.Drawing.Size( 435, 143 );
            this.Name = "DetailsView";
            this.ShowInTaskbar = false;
            this.Text = "DetailsView";
            this.TopMost = true;
            (( System.ComponentModel.ISupportInitialize )( this.albumArtwork ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

        }
		#endregion
	}
}
