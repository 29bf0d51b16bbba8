namespace gizmorip4
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class MusicPanel : UserControl
    {
        public MusicPanel()
        {
            this.InitializeComponent();
            this.dataGridView1.RowsDefaultCellStyle.BackColor = Color.WhiteSmoke;
            this.dataGridView1.BorderStyle = BorderStyle.None;
            this.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dataGridView1.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor = Color.WhiteSmoke;
            this.dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.BackgroundColor = Color.WhiteSmoke;
            this.dataGridView1.ScrollBars = ScrollBars.None;
            this.dataGridView1.DefaultCellStyle.SelectionBackColor = Color.LightGray;
            this.dataGridView1.DefaultCellStyle.SelectionForeColor = Color.Black;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.customVerticalScrollbar1.ScrollPositionChanged += new EventHandler(this.customVerticalScrollbar1_ScrollPositionChanged);
            DataGridViewCheckBoxColumn column = new DataGridViewCheckBoxColumn();
            column.Width = 0x19;
            column.TrueValue = true;
            column.FalseValue = false;
            this.dataGridView1.Visible = false;
            this.dataGridView1.Columns.Insert(0, column);
            DataGridViewImageColumn column2 = new DataGridViewImageColumn();
            column2.Name = "Type";
            column2.HeaderText = "Type";
            column2.Width = 0x22;
            this.dataGridView1.Columns.Insert(1, column2);
            DataGridViewTextBoxColumn column3 = new DataGridViewTextBoxColumn();
            column3.HeaderText = "Title";
            column3.Name = "Title";
            column3.DataPropertyName = "Title";
            column3.ReadOnly = true;
            this.dataGridView1.Columns.Insert(2, column3);
            DataGridViewTextBoxColumn column4 = new DataGridViewTextBoxColumn();
            column4.HeaderText = "Artist";
            column4.Name = "Artist";
            column4.DataPropertyName = "Artist";
            column4.ReadOnly = true;
            this.dataGridView1.Columns.Insert(3, column4);
            DataGridViewTextBoxColumn column5 = new DataGridViewTextBoxColumn();
            column5.HeaderText = "Album";
            column5.Name = "Album";
            column5.DataPropertyName = "Album";
            column5.ReadOnly = true;
            this.dataGridView1.Columns.Insert(4, column5);
            DataGridViewImageColumn column6 = new DataGridViewImageColumn();
            column6.Name = "Ratings";
            column6.HeaderText = "Ratings";
            this.dataGridView1.Columns.Insert(5, column6);
            this.populateContextMenu();
        }
        
        private System.EventHandler selectedIndexChangedHandler;
        private System.EventHandler recoverSelectedTracksHandler;
        private System.EventHandler recoverSelectedPlaylistsHandler;
        private System.EventHandler playSelectedTrackHandler;
        public event System.EventHandler SelectedIndexChanged
        {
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
                bool flag = false;
                try
                {
                    foreach (DataGridViewRow row in (IEnumerable) this.dataGridView1.Rows)
                    {
                        if (((DataGridViewCheckBoxCell) row.Cells[0]).Value == ((DataGridViewCheckBoxCell) row.Cells[0]).TrueValue)
                        {
                            flag = true;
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
                return flag;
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
                this.contextMenu2.MenuItems.Add("0 stars", new EventHandler(this.set_zero_stars));
                this.contextMenu2.MenuItems.Add("1 stars", new EventHandler(this.set_one_stars));
                this.contextMenu2.MenuItems.Add("2 stars", new EventHandler(this.set_two_stars));
                this.contextMenu2.MenuItems.Add("3 stars", new EventHandler(this.set_three_stars));
                this.contextMenu2.MenuItems.Add("4 stars", new EventHandler(this.set_four_stars));
                this.contextMenu2.MenuItems.Add("5 stars", new EventHandler(this.set_five_stars));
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
                foreach (DataGridViewRow row in (IEnumerable) this.dataGridView1.Rows)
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
                foreach (DataGridViewRow row in (IEnumerable) this.dataGridView1.Rows)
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
                int num2 = Convert.ToInt32(this.dataGridView1.Rows.Count / 100) + 1;
                int num3 = position * num2;
                if (num3 >= this.dataGridView1.Rows.Count)
                {
                    num3 = this.dataGridView1.Rows.Count - num2;
                }
                this.dataGridView1.FirstDisplayedScrollingRowIndex = num3;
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
            this.customVerticalScrollbar1.Position = 1;
        }

        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if ((this.dataGridView1.Columns["Artist"].Index == e.ColumnIndex) && (e.RowIndex >= 0))
                {
                    Rectangle rect = new Rectangle(e.CellBounds.X + 1, e.CellBounds.Y + 1, e.CellBounds.Width - 4, e.CellBounds.Height - 4);
                    using (Brush brush = new SolidBrush(this.dataGridView1.GridColor))
                    {
                        using (Brush brush2 = new SolidBrush(e.CellStyle.BackColor))
                        {
                            using (Pen pen = new Pen(brush))
                            {
                                e.Graphics.FillRectangle(brush2, e.CellBounds);
                                e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                                e.Graphics.DrawLine(pen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);
                                e.Graphics.DrawRectangle(Pens.Blue, rect);
                                if (e.Value != null)
                                {
                                    e.Graphics.DrawString((string) e.Value, e.CellStyle.Font, Brushes.Crimson, (float) (e.CellBounds.X + 2), (float) (e.CellBounds.Y + 2), StringFormat.GenericDefault);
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

        private byte[] ImageToBytes(Bitmap bm)
        {
            try
            {
                MemoryStream stream = new MemoryStream();
                bm.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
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
                    DataGridViewRow row2 = this.dataGridView1.Rows[e.RowIndex];
                    if (row2.Cells["Rating"] != null)
                    {
                        int starRating = ((SharePodLib.DataTypes.IPodRating) row2.Cells["Rating"].Value).StarRating;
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
                if (this.dataGridView1.Columns[e.ColumnIndex].Name.Equals("Rating"))
                {
                    int num2 = ((SharePodLib.DataTypes.IPodRating) e.Value).StarRating;
                    DataGridViewCell cell = this.dataGridView1[e.ColumnIndex, e.RowIndex];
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
                        if ((info.Type == DataGridViewHitTestType.Cell) && (info.ColumnIndex == 5))
                        {
                            this.contextMenu2.Show(this.dataGridView1, new Point(e.X, e.Y));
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
                this.selectedIndexChangedHandler(this.CurrentCell, new EventArgs());
            }
        }

        private void signalPlaySelectedTrack()
        {
            if (this.playSelectedTrackHandler != null)
            {
                this.playSelectedTrackHandler(this.CurrentCell, new EventArgs());
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if ((this.dataGridView1.Rows != null) && (e.RowIndex >= 0))
                {
                    this.CurrentCell = (DataGridView) sender;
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
                if ((e.ColumnIndex != 5) && ((this.dataGridView1.Rows != null) && (e.RowIndex >= 0)))
                {
                    this.CurrentCell = (DataGridView) sender;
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
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            this.dataGridView1 = new DataGridView();
            this.customVerticalScrollbar1 = new CustomVerticalScrollbar();
            ((ISupportInitialize) this.dataGridView1).BeginInit();
            base.SuspendLayout();
            this.dataGridView1.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = SystemColors.Control;
            style.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            style.ForeColor = SystemColors.WindowText;
            style.SelectionBackColor = SystemColors.Highlight;
            style.SelectionForeColor = SystemColors.HighlightText;
            style.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = style;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            style2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style2.BackColor = SystemColors.Window;
            style2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            style2.ForeColor = SystemColors.ControlText;
            style2.SelectionBackColor = SystemColors.Highlight;
            style2.SelectionForeColor = SystemColors.HighlightText;
            style2.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = style2;
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            style3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style3.BackColor = SystemColors.Control;
            style3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            style3.ForeColor = SystemColors.WindowText;
            style3.SelectionBackColor = SystemColors.Highlight;
            style3.SelectionForeColor = SystemColors.HighlightText;
            style3.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = style3;
            this.dataGridView1.Size = new Size(0x22d, 0x19d);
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
            this.customVerticalScrollbar1.Location = new Point(0x233, 4);
            this.customVerticalScrollbar1.Name = "customVerticalScrollbar1";
            this.customVerticalScrollbar1.Position = 0;
            this.customVerticalScrollbar1.Size = new Size(10, 0x196);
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
        public EventLog eventLog;
        private ContextMenu contextMenu = new ContextMenu();
        private ContextMenu contextMenu2 = new ContextMenu();
        private SharePodLib.IPod _iPod;
        private SharePodLib.Parsers.iTunesDB.Track currentTrack;
        private SharePodLib.DataTypes.IPodRating iPodRating0 = new SharePodLib.DataTypes.IPodRating(0);
        private SharePodLib.DataTypes.IPodRating iPodRating1 = new SharePodLib.DataTypes.IPodRating(1);
        private SharePodLib.DataTypes.IPodRating iPodRating2 = new SharePodLib.DataTypes.IPodRating(2);
        private SharePodLib.DataTypes.IPodRating iPodRating3 = new SharePodLib.DataTypes.IPodRating(3);
        private SharePodLib.DataTypes.IPodRating iPodRating4 = new SharePodLib.DataTypes.IPodRating(4);
        private SharePodLib.DataTypes.IPodRating iPodRating5 = new SharePodLib.DataTypes.IPodRating(5);
        private DataGridViewCell currentCell;
        private DataGridView CurrentCell;
        public DataGridView dataGridView1;
        private CustomVerticalScrollbar customVerticalScrollbar1;
    }
}
