namespace gizmorip4
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>
    /// Shows the tracks of the selected iPod in a grid with a tick column, a type icon and rating
    /// stars. It raises events for selection, playing and recovering, and logs errors to eventLog
    /// instead of throwing them.
    /// </summary>
    public class MusicPanel : UserControl
    {
        public MusicPanel()
        {
            this.InitializeComponent();
            this.dataGridView1.RowsDefaultCellStyle.BackColor = Color.WhiteSmoke;
            this.dataGridView1.BorderStyle = BorderStyle.None;
            this.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
            // The formatting handler is attached here rather than in InitializeComponent, along
            // with the other grid events.
            this.dataGridView1.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor = Color.WhiteSmoke;
            this.dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.BackgroundColor = Color.WhiteSmoke;
            // The grid's own scroll bars are off, and scrolling is driven only by
            // customVerticalScrollbar1 through the handler attached below.
            this.dataGridView1.ScrollBars = ScrollBars.None;
            this.dataGridView1.DefaultCellStyle.SelectionBackColor = Color.LightGray;
            this.dataGridView1.DefaultCellStyle.SelectionForeColor = Color.Black;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.customVerticalScrollbar1.ScrollPositionChanged += new EventHandler(this.customVerticalScrollbar1_ScrollPositionChanged);
            DataGridViewCheckBoxColumn checkColumn = new DataGridViewCheckBoxColumn();
            checkColumn.Width = 25;
            checkColumn.TrueValue = true;
            checkColumn.FalseValue = false;
            // The grid stays hidden until DataSourceChanged has hidden the internal columns and
            // shown it.
            this.dataGridView1.Visible = false;
            // The check box sits at index 0 and Ratings at index 5. AreTracksSelected, the
            // select-all handlers, CellValueChanged, MouseUp and CellDoubleClick refer to them by
            // these numbers, so the insert order must stay as it is.
            this.dataGridView1.Columns.Insert(0, checkColumn);
            DataGridViewImageColumn typeColumn = new DataGridViewImageColumn();
            typeColumn.Name = "Type";
            typeColumn.HeaderText = "Type";
            typeColumn.Width = 34;
            this.dataGridView1.Columns.Insert(1, typeColumn);
            DataGridViewTextBoxColumn titleColumn = new DataGridViewTextBoxColumn();
            titleColumn.HeaderText = "Title";
            titleColumn.Name = "Title";
            titleColumn.DataPropertyName = "Title";
            titleColumn.ReadOnly = true;
            this.dataGridView1.Columns.Insert(2, titleColumn);
            DataGridViewTextBoxColumn artistColumn = new DataGridViewTextBoxColumn();
            artistColumn.HeaderText = "Artist";
            artistColumn.Name = "Artist";
            artistColumn.DataPropertyName = "Artist";
            artistColumn.ReadOnly = true;
            this.dataGridView1.Columns.Insert(3, artistColumn);
            DataGridViewTextBoxColumn albumColumn = new DataGridViewTextBoxColumn();
            albumColumn.HeaderText = "Album";
            albumColumn.Name = "Album";
            albumColumn.DataPropertyName = "Album";
            albumColumn.ReadOnly = true;
            this.dataGridView1.Columns.Insert(4, albumColumn);
            DataGridViewImageColumn ratingsColumn = new DataGridViewImageColumn();
            ratingsColumn.Name = "Ratings";
            ratingsColumn.HeaderText = "Ratings";
            this.dataGridView1.Columns.Insert(5, ratingsColumn);
            this.populateContextMenu();
        }
        
        private System.EventHandler selectedIndexChangedHandler;
        private System.EventHandler recoverSelectedTracksHandler;
        private System.EventHandler recoverSelectedPlaylistsHandler;
        private System.EventHandler playSelectedTrackHandler;
        public event System.EventHandler SelectedIndexChanged
        {
            // Synchronized locks on this instance, so adds and removes on one panel run one at a
            // time.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.selectedIndexChangedHandler = (System.EventHandler)System.Delegate.Combine(this.selectedIndexChangedHandler, value);
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.selectedIndexChangedHandler = (System.EventHandler)System.Delegate.Remove(this.selectedIndexChangedHandler, value);
            }
        }
        
        public event EventHandler RecoverSelectedTracks
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.recoverSelectedTracksHandler = (System.EventHandler)System.Delegate.Combine(this.recoverSelectedTracksHandler, value);
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.recoverSelectedTracksHandler = (System.EventHandler)System.Delegate.Remove(this.recoverSelectedTracksHandler, value);
            }
        }
        
        public event EventHandler RecoverSelectedPlaylists
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.recoverSelectedPlaylistsHandler = (System.EventHandler)System.Delegate.Combine(this.recoverSelectedPlaylistsHandler, value);
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.recoverSelectedPlaylistsHandler = (System.EventHandler)System.Delegate.Remove(this.recoverSelectedPlaylistsHandler, value);
            }
        }
        
        public event EventHandler PlaySelectedTrack
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.playSelectedTrackHandler = (System.EventHandler)System.Delegate.Combine(this.playSelectedTrackHandler, value);
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.playSelectedTrackHandler = (System.EventHandler)System.Delegate.Remove(this.playSelectedTrackHandler, value);
            }
        }

        public SharePodLib.IPod SelectedIPod
        {
            get
            {
                return this._iPod;
            }
            set
            {
                this._iPod = value;
            }
        }

        public bool AreTracksSelected
        {
            get
            {
                // Returns false on an empty grid, and also when the scan throws, after logging the
                // error.
                bool tracksSelected = false;
                try
                {
                    foreach (DataGridViewRow row in this.dataGridView1.Rows)
                    {
                        // This is a reference comparison with the TrueValue object. It matches
                        // only because CellValueChanged and selectAllTracks store that exact
                        // object.
                        if (((DataGridViewCheckBoxCell) row.Cells[0]).Value == ((DataGridViewCheckBoxCell) row.Cells[0]).TrueValue)
                        {
                            tracksSelected = true;
                            break;
                        }
                    }
                }
                catch (Exception exception)
                {
                    if (this.eventLog != null)
                    {
                        this.eventLog.WriteLog(exception.Message);
                    }
                }
                return tracksSelected;
            }
        }
        
        private void populateContextMenu()
        {
            try
            {
                this.contextMenu.MenuItems.Add("Details", new EventHandler(this.showTrackDetails));
                this.contextMenu.MenuItems.Add("Select All", new EventHandler(this.selectAllTracks));
                this.contextMenu.MenuItems.Add("Deselect All", new EventHandler(this.deselectAllTracks));
                this.contextMenu.MenuItems.Add("Recover Selected Tracks", new EventHandler(this.recoverSelectedTracks));
                this.contextMenu.MenuItems.Add("Recover Selected Playlists", new EventHandler(this.recoverSelectedPlaylists));
                this.ratingsMenu.MenuItems.Add("0 stars", new EventHandler(this.set_zero_stars));
                this.ratingsMenu.MenuItems.Add("1 stars", new EventHandler(this.set_one_stars));
                this.ratingsMenu.MenuItems.Add("2 stars", new EventHandler(this.set_two_stars));
                this.ratingsMenu.MenuItems.Add("3 stars", new EventHandler(this.set_three_stars));
                this.ratingsMenu.MenuItems.Add("4 stars", new EventHandler(this.set_four_stars));
                this.ratingsMenu.MenuItems.Add("5 stars", new EventHandler(this.set_five_stars));
            }
            catch (Exception exception)
            {
                if (this.eventLog != null)
                {
                    this.eventLog.WriteLog(exception.Message);
                }
            }
        }
        
        private void recoverSelectedTracks(object sender, EventArgs e)
        {
            // Unlike the selection and play events, the recover events pass this panel as sender.
            if (this.recoverSelectedTracksHandler != null)
            {
                this.recoverSelectedTracksHandler(this, new EventArgs());
            }
        }
        
        private void recoverSelectedPlaylists(object sender, EventArgs e)
        {
            if (this.recoverSelectedPlaylistsHandler != null)
            {
                this.recoverSelectedPlaylistsHandler(this, new EventArgs());
            }
        }

        private void showTrackDetails(object sender, EventArgs e)
        {
            try
            {
                DetailsView view = new DetailsView();
                // The details window gets the iPod before it is shown and the track after it is
                // shown.
                view._iPod = this._iPod;
                // Shown first: the artwork loader hands its picture to the window's handle.
                view.Show();
                view.CurrentTrack = this.currentTrack;
            }
            catch (Exception exception)
            {
                if (this.eventLog != null)
                {
                    this.eventLog.WriteLog(exception.Message);
                }
            }
        }

        /// <summary>
        /// Acts on the track and cell stored by the last right-click in MouseUp. The edit is
        /// refreshed and the cell invalidated so the new stars are drawn.
        /// </summary>
        private void set_zero_stars(object sender, EventArgs e)
        {
            SharePodLib.DataTypes.IPodRating rating = new SharePodLib.DataTypes.IPodRating(0);
            this.currentTrack.Rating = rating;
            this.dataGridView1.RefreshEdit();
            this.dataGridView1.InvalidateCell(this.currentCell);
        }

        private void set_one_stars(object sender, EventArgs e)
        {
            SharePodLib.DataTypes.IPodRating rating = new SharePodLib.DataTypes.IPodRating(1);
            this.currentTrack.Rating = rating;
            this.dataGridView1.RefreshEdit();
            this.dataGridView1.InvalidateCell(this.currentCell);
        }

        private void set_two_stars(object sender, EventArgs e)
        {
            SharePodLib.DataTypes.IPodRating rating = new SharePodLib.DataTypes.IPodRating(2);
            this.currentTrack.Rating = rating;
            this.dataGridView1.RefreshEdit();
            this.dataGridView1.InvalidateCell(this.currentCell);
        }

        private void set_three_stars(object sender, EventArgs e)
        {
            SharePodLib.DataTypes.IPodRating rating = new SharePodLib.DataTypes.IPodRating(3);
            this.currentTrack.Rating = rating;
            this.dataGridView1.RefreshEdit();
            this.dataGridView1.InvalidateCell(this.currentCell);
        }

        private void set_four_stars(object sender, EventArgs e)
        {
            SharePodLib.DataTypes.IPodRating rating = new SharePodLib.DataTypes.IPodRating(4);
            this.currentTrack.Rating = rating;
            this.dataGridView1.RefreshEdit();
            this.dataGridView1.InvalidateCell(this.currentCell);
        }

        private void set_five_stars(object sender, EventArgs e)
        {
            SharePodLib.DataTypes.IPodRating rating = new SharePodLib.DataTypes.IPodRating(5);
            this.currentTrack.Rating = rating;
            this.dataGridView1.RefreshEdit();
            this.dataGridView1.InvalidateCell(this.currentCell);
        }

        private void selectAllTracks(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow row in this.dataGridView1.Rows)
                {
                    ((DataGridViewCheckBoxCell) row.Cells[0]).Value = ((DataGridViewCheckBoxCell) row.Cells[0]).TrueValue;
                }
            }
            catch (Exception exception)
            {
                if (this.eventLog != null)
                {
                    this.eventLog.WriteLog(exception.Message);
                }
            }
        }

        private void deselectAllTracks(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow row in this.dataGridView1.Rows)
                {
                    ((DataGridViewCheckBoxCell) row.Cells[0]).Value = ((DataGridViewCheckBoxCell) row.Cells[0]).FalseValue;
                }
            }
            catch (Exception exception)
            {
                if (this.eventLog != null)
                {
                    this.eventLog.WriteLog(exception.Message);
                }
            }
        }

        private void customVerticalScrollbar1_ScrollPositionChanged(object sender, EventArgs e)
        {
            try
            {
                int position = this.customVerticalScrollbar1.Position;
                // The custom scrollbar's Position is mapped to a first row in steps of Count/100 +
                // 1 rows. For 250 rows the step is 3, so position 50 shows row 150. Position 90
                // gives 270, which is past the end, so it is pulled back to 247. With no rows the
                // step is 1 and the row is -1; setting that throws, and the catch below logs it.
                int rowsPerPercent = this.dataGridView1.Rows.Count / 100 + 1;
                int firstRow = position * rowsPerPercent;
                if (firstRow >= this.dataGridView1.Rows.Count)
                {
                    firstRow = this.dataGridView1.Rows.Count - rowsPerPercent;
                }
                this.dataGridView1.FirstDisplayedScrollingRowIndex = firstRow;
            }
            catch (Exception exception)
            {
                if (this.eventLog != null)
                {
                    this.eventLog.WriteLog(exception.Message);
                }
            }
        }

        public void ResetScrollPosition()
        {
            // Resets to 1, not 0. In the scroll handler this maps to row Count/100 + 1, for
            // example row 3 of 250.
            this.customVerticalScrollbar1.Position = 1;
        }

        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // Draws Artist data cells by hand and skips the header row. Setting Handled stops
                // the grid's default painting of the cell.
                if ((this.dataGridView1.Columns["Artist"].Index == e.ColumnIndex) && (e.RowIndex >= 0))
                {
                    Rectangle rect = new Rectangle(e.CellBounds.X + 1, e.CellBounds.Y + 1, e.CellBounds.Width - 4, e.CellBounds.Height - 4);
                    using (Brush gridBrush = new SolidBrush(this.dataGridView1.GridColor))
                    {
                        using (Brush backgroundBrush = new SolidBrush(e.CellStyle.BackColor))
                        {
                            using (Pen pen = new Pen(gridBrush))
                            {
                                e.Graphics.FillRectangle(backgroundBrush, e.CellBounds);
                                e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                                e.Graphics.DrawLine(pen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);
                                e.Graphics.DrawRectangle(Pens.Blue, rect);
                                if (e.Value != null)
                                {
                                    e.Graphics.DrawString((string) e.Value, e.CellStyle.Font, Brushes.Crimson, e.CellBounds.X + 2, e.CellBounds.Y + 2, StringFormat.GenericDefault);
                                }
                                e.Handled = true;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                if (this.eventLog != null)
                {
                    this.eventLog.WriteLog(exception.Message);
                }
            }
        }

        private byte[] ImageToBytes(Bitmap bitmap)
        {
            try
            {
                // Returns the bitmap as BMP bytes, or null when saving fails, after logging.
                MemoryStream stream = new MemoryStream();
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
                return stream.ToArray();
            }
            catch (Exception exception)
            {
                if (this.eventLog != null)
                {
                    this.eventLog.WriteLog(exception.Message);
                }
            }
            return null;
        }

        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                SharePodLib.Parsers.iTunesDB.Track dataBoundItem;
                if (this.dataGridView1.Columns[e.ColumnIndex].Name.Equals("Type"))
                {
                    DataGridViewRow row = this.dataGridView1.Rows[e.RowIndex];
                    // Bound items must be Track objects. When DataBoundItem is null, no icon is
                    // set for the Type cell.
                    dataBoundItem = (SharePodLib.Parsers.iTunesDB.Track) row.DataBoundItem;
                    if (dataBoundItem != null)
                    {
                        if (dataBoundItem.IsVideo)
                        {
                            e.Value = Properties.Resources.type_video;
                        }
                        else if (dataBoundItem.MediaType == SharePodLib.Parsers.iTunesDB.MediaType.Podcast)
                        {
                            e.Value = Properties.Resources.type_podcast;
                        }
                        else if (dataBoundItem.MediaType == SharePodLib.Parsers.iTunesDB.MediaType.Song)
                        {
                            e.Value = Properties.Resources.type_song;
                        }
                        else
                        {
                            e.Value = Properties.Resources.type_generic;
                        }
                    }
                }
                if (this.dataGridView1.Columns[e.ColumnIndex].Name.Equals("Ratings"))
                {
                    DataGridViewRow row = this.dataGridView1.Rows[e.RowIndex];
                    // The stars come from the hidden bound Rating column. Any StarRating other
                    // than 1 to 5 shows the empty-stars image.
                    if (row.Cells["Rating"] != null)
                    {
                        int starRating = ((SharePodLib.DataTypes.IPodRating) row.Cells["Rating"].Value).StarRating;
                        e.Value = Properties.Resources.stars0;
                        switch (starRating)
                        {
                            case 5:
                                e.Value = Properties.Resources.stars5;
                                break;

                            case 4:
                                e.Value = Properties.Resources.stars4;
                                break;

                            case 3:
                                e.Value = Properties.Resources.stars3;
                                break;

                            case 2:
                                e.Value = Properties.Resources.stars2;
                                break;

                            case 1:
                                e.Value = Properties.Resources.stars1;
                                break;

                            default:
                                e.Value = Properties.Resources.stars0;
                                break;
                        }
                    }
                }
                // Marking formatting as applied stops the grid from converting the IPodRating
                // object for display in this hidden column.
                if (this.dataGridView1.Columns[e.ColumnIndex].Name.Equals("Rating"))
                {
                    int starRating = ((SharePodLib.DataTypes.IPodRating) e.Value).StarRating;
                    e.FormattingApplied = true;
                }
            }
            catch (Exception exception)
            {
                if (this.eventLog != null)
                {
                    this.eventLog.WriteLog(exception.Message);
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        private void dataGridView1_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridView.HitTestInfo info = this.dataGridView1.HitTest(e.X, e.Y);
                if (e.Button == MouseButtons.Right)
                {
                    if (info.RowIndex >= 0)
                    {
                        // Set before the menu opens: its items act on this track and cell.
                        this.currentTrack = (SharePodLib.Parsers.iTunesDB.Track) this.dataGridView1.Rows[info.RowIndex].DataBoundItem;
                        this.currentCell = this.dataGridView1.Rows[info.RowIndex].Cells[info.ColumnIndex];
                        // Column 5 is Ratings, so right-clicking it opens the ratings menu. Any
                        // other cell opens the track menu.
                        if ((info.Type == DataGridViewHitTestType.Cell) && (info.ColumnIndex == 5))
                        {
                            this.ratingsMenu.Show(this.dataGridView1, new Point(e.X, e.Y));
                        }
                        else if ((info.Type == DataGridViewHitTestType.Cell) && (info.ColumnIndex >= 0))
                        {
                            this.contextMenu.Show(this.dataGridView1, new Point(e.X, e.Y));
                        }
                    }
                }
                else if (info.ColumnIndex == 5)
                {
                    this.currentTrack = (SharePodLib.Parsers.iTunesDB.Track) this.dataGridView1.Rows[info.RowIndex].DataBoundItem;
                    // Ratings are matched by their ToString text. A rating object taken from the
                    // track therefore counts as equal to the field with the same text. A rating
                    // whose text matches none of the six is left unchanged.
                    if (this.currentTrack.Rating.ToString() == this.iPodRating0.ToString())
                    {
                        this.currentTrack.Rating = this.iPodRating1;
                    }
                    else if (this.currentTrack.Rating.ToString() == this.iPodRating1.ToString())
                    {
                        this.currentTrack.Rating = this.iPodRating2;
                    }
                    else if (this.currentTrack.Rating.ToString() == this.iPodRating2.ToString())
                    {
                        this.currentTrack.Rating = this.iPodRating3;
                    }
                    else if (this.currentTrack.Rating.ToString() == this.iPodRating3.ToString())
                    {
                        this.currentTrack.Rating = this.iPodRating4;
                    }
                    else if (this.currentTrack.Rating.ToString() == this.iPodRating4.ToString())
                    {
                        this.currentTrack.Rating = this.iPodRating5;
                    }
                    else if (this.currentTrack.Rating.ToString() == this.iPodRating5.ToString())
                    {
                        this.currentTrack.Rating = this.iPodRating0;
                    }
                    // The stars are drawn from the track, so the cell is redrawn to show the change.
                    this.dataGridView1.InvalidateCell(info.ColumnIndex, info.RowIndex);
                }
            }
            catch (Exception exception)
            {
                if (this.eventLog != null)
                {
                    this.eventLog.WriteLog(exception.Message);
                }
            }
        }

        private void signalSelectedIndexChanged()
        {
            if (this.selectedIndexChangedHandler != null)
            {
                // Subscribers receive the grid from the last click as sender, not this panel. That
                // grid is only set in CellClick and CellDoubleClick, so before any click the
                // sender is null.
                this.selectedIndexChangedHandler(this.clickedGrid, new EventArgs());
            }
        }

        private void signalPlaySelectedTrack()
        {
            if (this.playSelectedTrackHandler != null)
            {
                this.playSelectedTrackHandler(this.clickedGrid, new EventArgs());
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if ((this.dataGridView1.Rows != null) && (e.RowIndex >= 0))
                {
                    this.clickedGrid = (DataGridView) sender;
                    // The clicked cell's selection is cleared before listeners hear of the change.
                    this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = false;
                    this.signalSelectedIndexChanged();
                }
            }
            catch (Exception exception)
            {
                if (this.eventLog != null)
                {
                    this.eventLog.WriteLog(exception.Message);
                }
            }
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            this.Invalidate();
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Double-clicks on the Ratings column do not play the track, because clicks there
                // step the rating.
                if ((e.ColumnIndex != 5) && ((this.dataGridView1.Rows != null) && (e.RowIndex >= 0)))
                {
                    this.clickedGrid = (DataGridView) sender;
                    this.dataGridView1.Rows[e.RowIndex].Selected = true;
                    this.signalPlaySelectedTrack();
                }
            }
            catch (Exception exception)
            {
                if (this.eventLog != null)
                {
                    this.eventLog.WriteLog(exception.Message);
                }
            }
        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            try
            {
                if (this.eventLog != null)
                {
                    // The row's bound item is cast to Track for its title. An error outside a data
                    // row throws here and is logged by the catch.
                    this.eventLog.WriteLog("Error happened " + e.Context.ToString() + " in column \"" + ((SharePodLib.Parsers.iTunesDB.Track) this.dataGridView1.Rows[e.RowIndex].DataBoundItem).Title + "\" (" + e.ColumnIndex + ")");
                    if (e.Context == DataGridViewDataErrorContexts.Commit)
                    {
                        this.eventLog.WriteLog("Commit error");
                    }
                    if (e.Context == DataGridViewDataErrorContexts.CurrentCellChange)
                    {
                        this.eventLog.WriteLog("Cell change");
                    }
                    if (e.Context == DataGridViewDataErrorContexts.Parsing)
                    {
                        this.eventLog.WriteLog("parsing error");
                    }
                    if (e.Context == DataGridViewDataErrorContexts.LeaveControl)
                    {
                        this.eventLog.WriteLog("leave control error");
                    }
                    // Only a ConstraintException is suppressed, after marking the row and cell
                    // with error text. Any other error keeps the grid's default ThrowException
                    // setting.
                    if (e.Exception is ConstraintException)
                    {
                        DataGridView view = (DataGridView) sender;
                        view.Rows[e.RowIndex].ErrorText = "an error";
                        view.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "an error";
                        e.ThrowException = false;
                    }
                }
            }
            catch (Exception exception)
            {
                if (this.eventLog != null)
                {
                    this.eventLog.WriteLog(exception.Message);
                }
            }
        }

        private void dataGridView1_DataSourceChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.dataGridView1.DataSource != null)
                {
                    // These names come from the bound track's properties. If one is missing, the
                    // lookup yields no column and the access throws. The remaining columns then
                    // stay shown, and the grid is never made visible. The same handler also runs
                    // on DataBindingComplete, so the hiding is applied again after each bind.
                    this.dataGridView1.Columns["Rating"].Visible = false;
                    this.dataGridView1.Columns["DBId"].Visible = false;
                    this.dataGridView1.Columns["Id"].Visible = false;
                    this.dataGridView1.Columns["isCompilation"].Visible = false;
                    this.dataGridView1.Columns["ArtworkIdLink"].Visible = false;
                    this.dataGridView1.Visible = true;
                }
            }
            catch (Exception exception)
            {
                if (this.eventLog != null)
                {
                    this.eventLog.WriteLog(exception.Message);
                }
            }
        }

        private void dataGridView1_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridView.HitTestInfo info = this.dataGridView1.HitTest(e.X, e.Y);
                // Presses outside a cell are passed on to this panel's own mouse-down handling.
                // Presses on cells are left to the grid alone.
                if (info.Type != DataGridViewHitTestType.Cell)
                {
                    base.OnMouseDown(e);
                }
            }
            catch (Exception exception)
            {
                if (this.eventLog != null)
                {
                    this.eventLog.WriteLog(exception.Message);
                }
            }
        }

        private void dataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if ((this.dataGridView1.Rows != null) && (e.RowIndex >= 0))
                {
                    this.dataGridView1.Rows[e.RowIndex].Selected = true;
                }
            }
            catch (Exception exception)
            {
                if (this.eventLog != null)
                {
                    this.eventLog.WriteLog(exception.Message);
                }
            }
        }

        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                // A tick is committed at once, so CellValueChanged fires on the click rather than
                // when the cell loses focus. This handler is also attached to CellContentClick.
                if ((this.dataGridView1.CurrentCell is DataGridViewCheckBoxCell) || (this.dataGridView1.CurrentCell is DataGridViewComboBoxCell))
                {
                    this.dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
            catch (Exception exception)
            {
                if (this.eventLog != null)
                {
                    this.eventLog.WriteLog(exception.Message);
                }
            }
        }

        /// <summary>
        /// The ticked rows are found by comparing Value with the TrueValue object itself, so a tick
        /// committed as another boxed true or false is stored as TrueValue or FalseValue, once.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                DataGridViewCheckBoxCell tick = (DataGridViewCheckBoxCell) this.dataGridView1.Rows[e.RowIndex].Cells[0];
                if (tick.Value is bool)
                {
                    object stored = (bool) tick.Value ? tick.TrueValue : tick.FalseValue;
                    // Both sides are typed object, so this compares references. Assigning Value
                    // raises CellValueChanged again. Once the stored object is TrueValue or
                    // FalseValue itself, this test fails and the repeat stops.
                    if (tick.Value != stored)
                    {
                        tick.Value = stored;
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
            this.dataGridView1 = new DataGridView();
            this.customVerticalScrollbar1 = new CustomVerticalScrollbar();
            ((ISupportInitialize) this.dataGridView1).BeginInit();
            base.SuspendLayout();
            this.dataGridView1.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeaderStyle.BackColor = SystemColors.Control;
            columnHeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            columnHeaderStyle.ForeColor = SystemColors.WindowText;
            columnHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = SystemColors.Highlight;
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = cellStyle;
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = SystemColors.Control;
            rowHeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            rowHeaderStyle.ForeColor = SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dataGridView1.Size = new Size(557, 413);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseClick);
            this.dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.MouseUp += new MouseEventHandler(this.dataGridView1_MouseUp);
            this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CurrentCellDirtyStateChanged += new EventHandler(this.dataGridView1_CurrentCellDirtyStateChanged);
            this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CurrentCellDirtyStateChanged);
            this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.KeyDown += new KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.DataSourceChanged += new EventHandler(this.dataGridView1_DataSourceChanged);
            this.dataGridView1.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.dataGridView1_DataSourceChanged);
            this.customVerticalScrollbar1.Anchor = AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            this.customVerticalScrollbar1.BackColor = Color.WhiteSmoke;
            this.customVerticalScrollbar1.Location = new Point(563, 4);
            this.customVerticalScrollbar1.Name = "customVerticalScrollbar1";
            this.customVerticalScrollbar1.Position = 0;
            this.customVerticalScrollbar1.Size = new Size(10, 406);
            this.customVerticalScrollbar1.TabIndex = 1;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.customVerticalScrollbar1);
            base.Controls.Add(this.dataGridView1);
            base.Name = "MusicPanel";
            base.Size = new Size(576, 413);
            ((ISupportInitialize) this.dataGridView1).EndInit();
            base.ResumeLayout(false);
        }

        private IContainer components;
        /// <summary>
        /// May be null. Every handler checks it before logging, and errors are otherwise swallowed.
        /// </summary>
        public EventLog eventLog;
        private ContextMenu contextMenu = new ContextMenu();
        private ContextMenu ratingsMenu = new ContextMenu();
        private SharePodLib.IPod _iPod;
        private SharePodLib.Parsers.iTunesDB.Track currentTrack;
        private SharePodLib.DataTypes.IPodRating iPodRating0 = new SharePodLib.DataTypes.IPodRating(0);
        private SharePodLib.DataTypes.IPodRating iPodRating1 = new SharePodLib.DataTypes.IPodRating(1);
        private SharePodLib.DataTypes.IPodRating iPodRating2 = new SharePodLib.DataTypes.IPodRating(2);
        private SharePodLib.DataTypes.IPodRating iPodRating3 = new SharePodLib.DataTypes.IPodRating(3);
        private SharePodLib.DataTypes.IPodRating iPodRating4 = new SharePodLib.DataTypes.IPodRating(4);
        private SharePodLib.DataTypes.IPodRating iPodRating5 = new SharePodLib.DataTypes.IPodRating(5);
        private DataGridViewCell currentCell;
        private DataGridView clickedGrid;
        public DataGridView dataGridView1;
        private CustomVerticalScrollbar customVerticalScrollbar1;
    }
}
