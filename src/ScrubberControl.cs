using System;
using System.Drawing;
using System.Windows.Forms;

namespace gizmorip4
{
    /// <summary>
    /// Track line with a knob showing Position between MinValue and MaxValue. Clicking or
    /// dragging moves the position and raises PositionChanged.
    /// </summary>
    public class ScrubberControl : UserControl
    {
        private const int knobSize = 9;
        private System.ComponentModel.IContainer components = null;
        private int _minValue = 0;
        private int _maxValue = 100;
        private int _position = 0;

        /// <summary>
        /// Raised only when the user clicks or drags, never when code sets Position.
        /// </summary>
        public event EventHandler PositionChanged;

        public ScrubberControl()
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
            // ScrubberControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
            this.Name = "ScrubberControl";
            this.Size = new System.Drawing.Size(222, 11);
            this.ResumeLayout(false);
        }

        // The three setters are also called from worker threads, so they only store the value
        // and repaint through invalidateFromAnyThread.

        public int MinValue
        {
            get { return _minValue; }
            set
            {
                _minValue = value;
                invalidateFromAnyThread();
            }
        }

        public int MaxValue
        {
            get { return _maxValue; }
            set
            {
                _maxValue = value;
                invalidateFromAnyThread();
            }
        }

        /// <summary>
        /// Stored as given, even outside MinValue..MaxValue; drawing clamps the knob to the ends.
        /// </summary>
        public int Position
        {
            get { return _position; }
            set
            {
                _position = value;
                invalidateFromAnyThread();
            }
        }

        /// <summary>
        /// Invalidate on the UI thread directly, from other threads through BeginInvoke: Mono
        /// throws on a cross-thread Invalidate when CheckForIllegalCrossThreadCalls is on.
        /// </summary>
        private void invalidateFromAnyThread()
        {
            try
            {
                if (this.InvokeRequired)
                    this.BeginInvoke(new MethodInvoker(this.Invalidate));
                else
                    this.Invalidate();
            }
            catch (InvalidOperationException)
            {
                // No handle yet or any more; the next paint draws the stored values anyway.
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
                setPositionFromMouse(e.X, true);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
                setPositionFromMouse(e.X, false);
        }

        /// <summary>
        /// Maps x across the full width to MinValue..MaxValue. A click always raises
        /// PositionChanged; a drag only when the value moves.
        /// </summary>
        private void setPositionFromMouse(int x, bool always)
        {
            if (this.Width <= 0)
                return;
            if (x < 0)
                x = 0;
            if (x > this.Width)
                x = this.Width;

            int newPosition = _minValue;
            if (_maxValue > _minValue)
            {
                newPosition = (int)(_minValue + (long)x * ((long)_maxValue - _minValue) / this.Width);
            }

            if (!always && newPosition == _position)
                return;
            this.Position = newPosition;
            if (PositionChanged != null)
                PositionChanged(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;

            // Read the fields once; a worker thread may change them while this paints.
            int min = _minValue;
            int max = _maxValue;
            int pos = _position;
            double fraction = 0.0;
            if (max > min)
            {
                fraction = ((double)pos - min) / ((double)max - min);
            }
            if (fraction < 0.0)
                fraction = 0.0;
            if (fraction > 1.0)
                fraction = 1.0;

            // The knob's centre runs from half a knob in from the left to half a knob in from
            // the right, so it is never cut off.
            int half = knobSize / 2;
            int left = half;
            int right = Math.Max(left, this.Width - 1 - half);
            int knobX = left + (int)Math.Round(fraction * (right - left));
            int cy = this.Height / 2;

            using (Pen track = new Pen(Color.FromArgb(90, 90, 90), 2))
            {
                g.DrawLine(track, left, cy, right, cy);
            }
            using (Pen played = new Pen(Color.FromArgb(200, 200, 200), 2))
            {
                if (knobX > left)
                    g.DrawLine(played, left, cy, knobX, cy);
            }

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (SolidBrush knob = new SolidBrush(Color.WhiteSmoke))
            {
                g.FillEllipse(knob, knobX - half, cy - half, knobSize - 1, knobSize - 1);
            }
        }
    }
}
