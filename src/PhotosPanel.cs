/*
 * Shows one album's images as a grid of 96x96 thumbnails in 100-pixel cells inside ImageContainer,
 * which the custom vertical scrollbar moves upward to scroll. Setting CurrentImageAlbum sizes the
 * container to fit the album, then starts a worker thread that clears the old thumbnails and adds
 * new ones. The worker reaches the controls only through AddImage and clearImages, which hand the
 * work to the UI thread. Clicking a thumbnail stores its image as CurrentImage and raises
 * SelectedImageChanged.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SharePodLib.Parsers.Artwork;
using System.Threading;
using System.Runtime.CompilerServices;

namespace gizmorip4
{
    public partial class PhotosPanel : UserControl
    {
        
        #region globals
        public SharePodLib.IPod _iPod;
        
        #region variables
        private ImageAlbum selectedImageAlbum;
        public EventLog eventLog;
        #endregion

        #region delegates
        public delegate void AddImageDelegate(Control control);
        #endregion
        
        #region objects
        private IPodImage currentImage;
        /// <summary>
        /// Held by each worker thread for its whole run, so two album loads never clear or fill the
        /// grid at the same time.
        /// </summary>
        private readonly object albumLoading = new object();
        #endregion

        #region events
        public event EventHandler SelectedImageChanged;
        #endregion

        #endregion

        #region dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        public PhotosPanel()
        {
            InitializeComponent();
            customVerticalScrollbar1.ScrollPositionChanged += new EventHandler(customVerticalScrollbar1_ScrollPositionChanged);
            // Double buffering with user painting reduces flicker when a scroll moves
            // ImageContainer and invalidates the panel.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

        }

        #region signal methods
        private void signalSelectedImageChanged()
        {
            if (SelectedImageChanged != null)
            {
                // The null check above skips raising the event when nothing has subscribed, which
                // would otherwise throw.
                SelectedImageChanged.Invoke(this, new EventArgs());
            }
        }
        #endregion

        #region properties
        public ImageAlbum CurrentImageAlbum
        {
            get { return selectedImageAlbum; }
            set
            {
                selectedImageAlbum = value;
                // Every assignment starts a reload, even when the album is the same one. A null
                // album leaves the container empty with zero height.
                updateImageContainer();
            }
        }
        public IPodImage CurrentImage { get { return currentImage; } }
        #endregion

        #region updateImageContainer
        private void updateImageContainer()
        {
            try
            {
                // Columns come from whole 100-pixel cells. A width of 557 gives 5 columns, so 12
                // images need (12 + 4) / 5 = 3 rows and a height of 300. Under 100 pixels, picCols
                // is 0 and the height stays 0, which avoids dividing by zero.
                int picCols = ImageContainer.Size.Width / 100;
                int extraHeight = 0;
                if ((selectedImageAlbum != null) && (picCols != 0))
                    extraHeight = ((selectedImageAlbum.Images.Count() + picCols - 1) / picCols) * 100;
                ImageContainer.Height = extraHeight;

                // Thumbnails are loaded on a worker thread so the form stays responsive; controls
                // are only touched through AddImage and clearImages, which marshal to the UI
                // thread.
                // One load at a time: an album chosen while another loads waits for it and then
                // replaces it.
                Thread newThread = new Thread(delegate () { lock (albumLoading) { updateImageContainerThread(); } });
                newThread.Start();
            }
            catch (Exception ex) { if (eventLog != null) eventLog.WriteLog(ex.Message); }
        }
        
        private void updateImageContainerThread()
        {
            try
            {
                clearImages();
                if (selectedImageAlbum != null)
                {
                    int picCount = 0;
                    int picRow = 0;
                    int picCol = 0;

                    int picCols = ImageContainer.Size.Width / 100;
                    foreach (IPodImage img in selectedImageAlbum.Images)
                    {
                        PictureBox newPic = new PictureBox();
                        // Cell offsets in pixels: with 5 columns, the eighth image (picCount 7)
                        // lands at row offset 100 and column offset 200.
                        picRow = (picCount / picCols) * 100;
                        picCol = (picCount % picCols) * 100;
                        newPic.Location = new Point(picCol, picRow);
                        newPic.Size = new Size(96, 96);
                        newPic.BackgroundImageLayout = ImageLayout.Zoom;
                        // The thumbnail is loaded here on the worker thread. clearImages disposes
                        // this image when the grid is next cleared.
                        newPic.BackgroundImage = img.LargestFormat.LoadFromFile();
                        newPic.BackColor = Color.Black;

                        ImageObject obj = new ImageObject();
                        obj.Image = img;
                        // Keeps the row's top offset in pixels alongside the image for the click
                        // handler's Tag lookup.
                        obj.VerticalPosition = picRow;
                        newPic.Tag = obj;

                        //actually grab a handle to the object and assign an event based on it
                        newPic.MouseClick += new MouseEventHandler(newPic_MouseClick);

                        // Invoke is synchronous, so each picture is in the container before the
                        // next one is built.
                        AddImage(newPic);
                        picCount++;
                    }

                }
            }
            catch (Exception ex) { if (eventLog != null) eventLog.WriteLog(ex.Message); }
        }

        #region image mouse click
        void newPic_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // The cast relies on each picture's Tag holding the ImageObject set by the loader.
                currentImage = ((ImageObject)((Control)sender).Tag).Image;
                signalSelectedImageChanged();
            }
            catch (Exception ex) { if (eventLog != null) eventLog.WriteLog(ex.Message); }
        }
        #endregion

        #endregion

        #region control adjusters
        //these methods must be thread safe
        public void AddImage(Control control)
        {
            // When called from the worker, Invoke reruns this method on the UI thread, where
            // InvokeRequired is false, so the control is added there.
            if (ImageContainer.InvokeRequired)
            {
                ImageContainer.Invoke(new AddImageDelegate(this.AddImage), new object[] { control });
                return;
            }
            ImageContainer.Controls.Add(control);
        }

        public delegate void clearImagesDelegate();
        public void clearImages()
        {
            if (ImageContainer.InvokeRequired)
            {
                ImageContainer.Invoke(new clearImagesDelegate(this.clearImages));
                return;
            }
            // The removed pictures and their thumbnails are disposed, freeing handles and memory.
            Control[] oldPictures = ImageContainer.Controls.Cast<Control>().ToArray();
            ImageContainer.Controls.Clear();
            foreach (Control picture in oldPictures)
            {
                // Pictures are removed from the container before they are disposed. Each thumbnail
                // image is freed along with its PictureBox.
                picture.BackgroundImage.Dispose();
                picture.Dispose();
            }
        }

        
        #endregion

        #region scroll
        private void customVerticalScrollbar1_ScrollPositionChanged(object sender, EventArgs e)
        {
            try
            {
                int trackerheight = 0;
                // Position 0 puts the container back at the top.
                if (customVerticalScrollbar1.Position != 0)
                {
                    //number of rows
                    int picRows = ImageContainer.Controls.Count / (ImageContainer.Size.Width / 100);
                    trackerheight = picRows * customVerticalScrollbar1.Position;
                }

                // A negative Y moves the container up inside the panel, showing lower rows. X
                // stays unchanged.
                ImageContainer.Location = new Point(ImageContainer.Location.X, -trackerheight);
                this.Invalidate();
            }
            catch (Exception ex) { if (eventLog != null) eventLog.WriteLog(ex.Message); }
        }
        #endregion

    }
}
