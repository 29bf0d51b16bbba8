/*
 * Draws four flat footer buttons as panels painted with vector glyphs and turns a left-button
 * release over one of them into one of four events. Play and pause share one location:
 * ShowPauseButton decides which of the two is visible, and ShowActivePlayButton swaps the play
 * button's background colour. Both properties ignore a set to their current value. One Paint
 * handler and one MouseUp handler serve all four panels and tell them apart by comparing the
 * sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace gizmorip4
{
    /// <summary>
    /// Back, play, pause and forward buttons for the footer. Pause sits in play's place and is
    /// shown instead of play while ShowPauseButton is true.
    /// </summary>
    public class MusicControls : UserControl
    {
        /// <summary>
        /// Background of every button; ShowActivePlayButton switches only the play button to
        /// activeColor and back.
        /// </summary>
        private static readonly Color normalColor = Color.FromArgb(45, 45, 45);
        private static readonly Color activeColor = Color.FromArgb(60, 100, 150);
        private static readonly Color glyphColor = Color.WhiteSmoke;

        private System.ComponentModel.IContainer components = null;
        private Panel buttonBack;
        private Panel buttonPlay;
        private Panel buttonPause;
        private Panel buttonForward;
        private bool _showPauseButton = false;
        private bool _showActivePlayButton = false;

        public event EventHandler PlayButtonPressed;
        public event EventHandler PauseButtonPressed;
        public event EventHandler ForwardButtonPressed;
        public event EventHandler BackButtonPressed;

        public MusicControls()
        {
            InitializeComponent();
        }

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
            this.buttonBack = new System.Windows.Forms.Panel();
            this.buttonPlay = new System.Windows.Forms.Panel();
            this.buttonPause = new System.Windows.Forms.Panel();
            this.buttonForward = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // buttonBack
            // 
            this.buttonBack.BackColor = normalColor;
            this.buttonBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonBack.Location = new System.Drawing.Point(4, 15);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(34, 26);
            this.buttonBack.TabIndex = 0;
            this.buttonBack.Paint += new System.Windows.Forms.PaintEventHandler(this.button_Paint);
            this.buttonBack.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // buttonPlay
            // 
            this.buttonPlay.BackColor = normalColor;
            this.buttonPlay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonPlay.Location = new System.Drawing.Point(43, 15);
            this.buttonPlay.Name = "buttonPlay";
            this.buttonPlay.Size = new System.Drawing.Size(34, 26);
            this.buttonPlay.TabIndex = 1;
            this.buttonPlay.Paint += new System.Windows.Forms.PaintEventHandler(this.button_Paint);
            this.buttonPlay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // buttonPause
            // 
            this.buttonPause.BackColor = normalColor;
            this.buttonPause.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonPause.Location = new System.Drawing.Point(43, 15);
            this.buttonPause.Name = "buttonPause";
            this.buttonPause.Size = new System.Drawing.Size(34, 26);
            this.buttonPause.TabIndex = 2;
            this.buttonPause.Visible = false;
            this.buttonPause.Paint += new System.Windows.Forms.PaintEventHandler(this.button_Paint);
            this.buttonPause.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // buttonForward
            // 
            this.buttonForward.BackColor = normalColor;
            this.buttonForward.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonForward.Location = new System.Drawing.Point(82, 15);
            this.buttonForward.Name = "buttonForward";
            this.buttonForward.Size = new System.Drawing.Size(34, 26);
            this.buttonForward.TabIndex = 3;
            this.buttonForward.Paint += new System.Windows.Forms.PaintEventHandler(this.button_Paint);
            this.buttonForward.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // MusicControls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonPlay);
            this.Controls.Add(this.buttonPause);
            this.Controls.Add(this.buttonForward);
            this.Name = "MusicControls";
            this.Size = new System.Drawing.Size(120, 56);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shows pause in place of play. Only a change of value touches the buttons, so the
        /// timer can set it four times a second without flicker.
        /// </summary>
        public bool ShowPauseButton
        {
            get { return _showPauseButton; }
            set
            {
                if (_showPauseButton == value)
                    return;
                _showPauseButton = value;
                // Pause and play sit at the same location, so swapping their visibility swaps them
                // in place.
                this.buttonPause.Visible = value;
                this.buttonPlay.Visible = !value;
            }
        }

        /// <summary>
        /// Gives the play button its active colour. Only a change of value repaints it.
        /// </summary>
        public bool ShowActivePlayButton
        {
            get { return _showActivePlayButton; }
            set
            {
                if (_showActivePlayButton == value)
                    return;
                _showActivePlayButton = value;
                // Changing BackColor repaints the panel, and button_Paint draws the glyph again on
                // top.
                this.buttonPlay.BackColor = value ? activeColor : normalColor;
            }
        }

        private void button_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a left-button release over the button counts as a press.
            Control button = (Control)sender;
            // ClientRectangle is in the button's own coordinates, as e.Location is, so releasing
            // after dragging off the button cancels the press.
            if (e.Button != MouseButtons.Left || !button.ClientRectangle.Contains(e.Location))
                return;

            // The chosen event is copied to a local before the null check, so a handler removed in
            // between cannot cause a call through null.
            EventHandler handler = null;
            if (button == this.buttonBack)
                handler = BackButtonPressed;
            else if (button == this.buttonPlay)
                handler = PlayButtonPressed;
            else if (button == this.buttonPause)
                handler = PauseButtonPressed;
            else if (button == this.buttonForward)
                handler = ForwardButtonPressed;

            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void button_Paint(object sender, PaintEventArgs e)
        {
            Control button = (Control)sender;
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // Glyphs are drawn around the button's centre.
            int cx = button.Width / 2;
            // Integer halves: a 34 by 26 button gives the centre (17, 13).
            int cy = button.Height / 2;

            using (SolidBrush brush = new SolidBrush(glyphColor))
            {
                if (button == this.buttonPlay)
                {
                    // With centre (17, 13) the corners are (13, 7), (23, 13) and (13, 19), a
                    // triangle pointing right.
                    g.FillPolygon(brush, new Point[] { new Point(cx - 4, cy - 6), new Point(cx + 6, cy), new Point(cx - 4, cy + 6) });
                }
                else if (button == this.buttonPause)
                {
                    // Two 4 by 12 bars, one spanning x from cx-5 to cx-1 and the other from cx+1
                    // to cx+5, with a 2-pixel gap between them.
                    g.FillRectangle(brush, cx - 5, cy - 6, 4, 12);
                    g.FillRectangle(brush, cx + 1, cy - 6, 4, 12);
                }
                else if (button == this.buttonBack)
                {
                    // Back is a 2-pixel bar at the far left followed by two left-pointing
                    // triangles; forward below mirrors it.
                    g.FillRectangle(brush, cx - 9, cy - 5, 2, 10);
                    g.FillPolygon(brush, new Point[] { new Point(cx, cy - 5), new Point(cx - 7, cy), new Point(cx, cy + 5) });
                    g.FillPolygon(brush, new Point[] { new Point(cx + 7, cy - 5), new Point(cx, cy), new Point(cx + 7, cy + 5) });
                }
                else if (button == this.buttonForward)
                {
                    g.FillPolygon(brush, new Point[] { new Point(cx - 7, cy - 5), new Point(cx, cy), new Point(cx - 7, cy + 5) });
                    g.FillPolygon(brush, new Point[] { new Point(cx, cy - 5), new Point(cx + 7, cy), new Point(cx, cy + 5) });
                    g.FillRectangle(brush, cx + 7, cy - 5, 2, 10);
                }
            }

            // Antialiasing is turned off for the border so the one-pixel outline stays sharp.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            using (Pen border = new Pen(Color.FromArgb(90, 90, 90)))
            {
                // Width - 1 and Height - 1 keep the right and bottom edges inside the panel,
                // because DrawRectangle covers one pixel beyond the given size.
                g.DrawRectangle(border, 0, 0, button.Width - 1, button.Height - 1);
            }
        }
    }
}
