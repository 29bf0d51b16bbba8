using System;
using System.Drawing;
using System.Windows.Forms;

namespace gizmorip4
{
    /// <summary>
    /// Thin horizontal volume bar from 0 to 100. Clicking or dragging sets the volume from the
    /// mouse's place on the bar.
    /// </summary>
    public class VolumeControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private int _volume = 0;

        /// <summary>
        /// Raised whenever Volume changes, whether set by the user or by code.
        /// </summary>
        public event EventHandler VolumeChanged;

        public VolumeControl()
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
            this.SuspendLayout();
            // 
            // VolumeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
            this.Name = "VolumeControl";
            this.Size = new System.Drawing.Size(222, 11);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Volume from 0 to 100; other values are clamped. A change raises VolumeChanged.
        /// </summary>
        public int Volume
        {
            get { return _volume; }
            set
            {
                if (value < 0)
                    value = 0;
                if (value > 100)
                    value = 100;
                if (value == _volume)
                    return;
                _volume = value;
                this.Invalidate();
                if (VolumeChanged != null)
                    VolumeChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
                setVolumeFromMouse(e.X);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
                setVolumeFromMouse(e.X);
        }

        private void setVolumeFromMouse(int x)
        {
            if (this.Width > 0)
                this.Volume = x * 100 / this.Width;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A 5-pixel bar centred vertically; the filled part is Volume percent of the width.
            int barHeight = 5;
            int top = (this.Height - barHeight) / 2;
            int filled = (this.Width - 1) * _volume / 100;

            using (SolidBrush track = new SolidBrush(Color.FromArgb(70, 70, 70)))
            {
                e.Graphics.FillRectangle(track, 0, top, this.Width - 1, barHeight);
            }
            using (SolidBrush fill = new SolidBrush(Color.FromArgb(200, 200, 200)))
            {
                e.Graphics.FillRectangle(fill, 0, top, filled, barHeight);
            }
            using (Pen border = new Pen(Color.FromArgb(110, 110, 110)))
            {
                e.Graphics.DrawRectangle(border, 0, top, this.Width - 1, barHeight - 1);
            }
        }
    }
}
