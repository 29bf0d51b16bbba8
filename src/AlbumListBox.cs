/*
 * Shows a scrollable list of album titles as stacked 27-pixel rows, one panel per ImageAlbum, and
 * tracks one focused album plus a multi-selection. AddItem and AddItems append to _imageAlbums and
 * rebuild every row through updateList, and VerticalOffset then shifts the rows by a percentage of
 * the overflow. A mouse press on a row or its label sets the focused album, replaces the selection
 * or extends it while Ctrl is held, repaints the highlights and raises
 * SelectedImageAlbumIndexChanged. Each row panel and its label carry the album's index in Tag,
 * which the click and highlight code use to look the album up again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SharePodLib.Parsers.Artwork;
using gizmorip4;

namespace gizmorip4
{
    public partial class AlbumListBox : UserControl
    {
        public AlbumListBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Albums in display order. A row's Tag is its position here, so the order has to stay as
        /// it is until the next rebuild.
        /// </summary>
        private List<ImageAlbum> _imageAlbums = new List<ImageAlbum>();

        /// <summary>
        /// Returned as the same list object by SelectedImageAlbums, so callers see later changes to
        /// the selection.
        /// </summary>
        private List<ImageAlbum> _selectedImageAlbums = new List<ImageAlbum>();

        /// <summary>
        /// Only SelectFirstImageAlbum sets this, to 0 or -1; a click changes the selection without
        /// updating it.
        /// </summary>
        public int SelectedIndex = -1;

        public event EventHandler SelectedImageAlbumIndexChanged; //When the selected ImageAlbum changes execute the event function.

        /// <summary>
        /// The focused album; updateSelectedBackgrounds gives its row the stronger highlight.
        /// </summary>
        private ImageAlbum selectedImageAlbum;

        public ImageAlbum SelectedImageAlbum
        {
            get
            {
                return selectedImageAlbum;
            }
        }

        public List<ImageAlbum> SelectedImageAlbums
        {
            get
            {
                return _selectedImageAlbums;
            }
        }

        /// <summary>
        /// Read by refreshListPosition as a percentage of how far the rows extending past the
        /// visible height are scrolled.
        /// </summary>
        private int _verticalOffset = 0;

        public int VerticalOffset
        {
            get
            {
                return _verticalOffset;
            }
            set
            {
                _verticalOffset = value;
                // The existing rows are only moved, not rebuilt.
                refreshListPosition();
            }
        }

        /// <summary>
        /// Each call rebuilds every row, so AddItems is the cheaper way to add many albums. Both
        /// methods always return true.
        /// </summary>
        public bool AddItem(ImageAlbum item)
        {
            _imageAlbums.Add(item);
            updateList();
            return true;
        }

        public bool AddItems(List<ImageAlbum> items)
        {
            foreach (ImageAlbum item in items)
            {
                _imageAlbums.Add(item);
            }
            updateList();
            return true;
        }

        private void signalSelectedImageAlbumIndexChanged() //Based on Index changed.
        {
            if (SelectedImageAlbumIndexChanged != null)
            {
                SelectedImageAlbumIndexChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Only the backing list is emptied. The row controls and both selection fields stay as
        /// they are until the next updateList.
        /// </summary>
        public void Clear()
        {
            _imageAlbums.Clear();
        }

        public int Count()
        {
            return _imageAlbums.Count;
        }

        /// <summary>
        /// Makes the first album the only selected and focused one, then repaints and raises the
        /// event. An empty list only resets SelectedIndex to -1.
        /// </summary>
        public void SelectFirstImageAlbum()
        {
            if (_imageAlbums.Count > 0)
            {
                SelectedIndex = 0;
                selectedImageAlbum = _imageAlbums[SelectedIndex];
                _selectedImageAlbums.Clear();
                _selectedImageAlbums.Add(selectedImageAlbum);
                updateSelectedBackgrounds();
                signalSelectedImageAlbumIndexChanged();
                this.Invalidate();
            }
            else
            {
                SelectedIndex = -1; 
            }
        }

 

        /// <summary>
        /// Example: with 10 albums, a height of 168 and an offset of 50, the list top is (270 -
        /// 168) * 50 / 100 = 51 in integer arithmetic. The row tagged 3 then sits at 81 - 51 = 30.
        /// </summary>
        private void refreshListPosition()
        { 
            int thisTop = 0;
            int currentListTop = 0;
            if (_verticalOffset != 0)
            {
                currentListTop = (_imageAlbums.Count() * 27 - this.Height) * _verticalOffset / 100;
            }
            else
            {
                currentListTop = 0;
            }

            foreach (Control control in this.Controls)
            {
                if (control is Panel)
                {
                    // Only panels that have an index Tag are moved.
                    if (control.Tag != null)
                    {
                        thisTop = (int)control.Tag;
                        control.Top = (thisTop * 27 - currentListTop);
                    }
                }
            }
        }


        public delegate void updateListDelegate();

        /// <summary>
        /// Calls from a worker thread re-run the method on the control's UI thread through Invoke,
        /// because rows may only be created there.
        /// </summary>
        public void updateList()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new updateListDelegate(updateList));
            }
            else
            {
                foreach (Control control in this.Controls)
                {              
                    if (control is Label)
                    {
                        this.Controls.Remove(control);
                    }              
                }
                // The old rows are disposed with their labels, which frees their handles and
                // handlers.
                List<Control> oldRows = this.Controls.Cast<Control>().ToList();
                this.Controls.Clear();
                foreach (Control row in oldRows)
                {
                    row.Dispose();
                }
                int i = 0;
                // Each album gets a 206x27 panel at i * 27 holding its title label at (5, 6). Both
                // controls get index i, so a click on either one resolves to the same album.
                foreach (ImageAlbum item in _imageAlbums)
                {
                    Label albumTitle = new Label();

                    Panel panel = new Panel();
                    
                    panel.Height = 27;                  
                    panel.Width = 206;
                    
                    albumTitle.Text = item.Title;

                    panel.Controls.Add(albumTitle);

                    albumTitle.Top = 6;
                    albumTitle.Left = 5;
                    albumTitle.Tag = i;
                    albumTitle.BackColor = System.Drawing.Color.Transparent;

                    this.Controls.Add(panel);

                    panel.Top = i * 27;
                    panel.Left = 0;
                    // The post-increment gives this panel the current index and advances i for the
                    // next row.
                    panel.Tag = i++;

                    panel.MouseDown += new MouseEventHandler(label_MouseDown); //When you click on the panel.
                    albumTitle.MouseDown += new MouseEventHandler(label_MouseDown);//When you click on the album title label.

                }
                // Then the scroll amount is applied as refreshListPosition does when scrolling.
                refreshListPosition();
            }
        }

        /// <summary>
        /// Handles presses on a row panel or its label and resolves the press to an album index
        /// taken from Tag.
        /// </summary>
        private void label_MouseDown(object sender, MouseEventArgs e)
        {
            
            foreach (Control control in this.Controls)
            {
                if (control is Panel)
                {
                    // Holding Ctrl keeps the existing highlights so the clicked album can be added
                    // to the selection. Text colours are reset for every row either way.
                    if (Control.ModifierKeys != Keys.Control)
                    {
                        control.BackgroundImage = null;
                    }
                }
                setTextColor(control, Color.Black);
            }

            int index = -1;
            if (sender is Label)  //Anything inside the panel.
            {
                if (((Label)sender).Parent is Control)
                {
                    if (((Label)sender).Parent is Panel)
                    {
                        ((Panel)((Label)sender).Parent).BackgroundImage = gizmorip4.Properties.Resources.item_selected_background;
                        // The label's Tag holds the same index as its panel's Tag.
                        index = (int)((Label)sender).Tag;
                    }
                }
                setTextColor((Control)sender, Color.White);
            }
            else if (sender is Panel) //When clicking on just the panel background.
            {
                ((Panel)sender).BackgroundImage = gizmorip4.Properties.Resources.item_selected_background;
                setTextColor((Control)sender, Color.White);
                index = (int)((Panel)sender).Tag;
            }


            selectedImageAlbum = _imageAlbums[index];

            // Without Ctrl the clicked album becomes the only selected one. With Ctrl it is
            // appended, and clicking an already selected album adds it a second time.
            if (Control.ModifierKeys != Keys.Control)
            {
                _selectedImageAlbums.Clear();
            }
            _selectedImageAlbums.Add(selectedImageAlbum);

            updateSelectedBackgrounds();

            signalSelectedImageAlbumIndexChanged();
            this.Invalidate();
        }

        private void setTextColor(Control control, Color color)
        {
            if (control is Label)
            {
                control.ForeColor = color;
            }else if (control is Panel)
            {
                foreach (Control ctrl in control.Controls)
                {
                    if (ctrl is Label)
                    {
                        ctrl.ForeColor = color;
                    }
                }            
            }
        }

        /// <summary>
        /// The focused album gets item_selected_background and other selected albums get
        /// dropdown_item_selected. Unselected panels keep whatever image they already have, which
        /// label_MouseDown has cleared unless Ctrl was held.
        /// </summary>
        private void updateSelectedBackgrounds()
        {
            foreach (Control control in this.Controls)
            {
                if (control is Panel)
                {
                    if (_selectedImageAlbums.Contains(_imageAlbums[((int)control.Tag)]))
                    {
                        if (_imageAlbums[((int)control.Tag)] == selectedImageAlbum)
                        {
                            control.BackgroundImage = gizmorip4.Properties.Resources.item_selected_background;
                        }
                        else
                        {
                            control.BackgroundImage = gizmorip4.Properties.Resources.dropdown_item_selected;
                        }
                    }
                }
            }
        }
    }
}
