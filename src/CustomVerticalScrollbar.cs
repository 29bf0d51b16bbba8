/*
 * A vertical scrollbar built from three image panels: an up arrow, a down arrow and a draggable
 * slider. Arrow clicks, slider drags and clicks on the bare track all move the slider within a
 * clamped range. Each move calls signalScrollPositionChanged, which turns the slider's offset into
 * a 0 to 100 value held in Position. ScrollPositionChanged is raised only when that value differs
 * from the last one. Dragging relies on bMoving, clickPoint and originalPosition, which the
 * mouse-down handlers set, the move handlers read and the mouse-up handlers clear.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace gizmorip4 {
	public class CustomVerticalScrollbar : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Pixels the slider moves for each click on an arrow.
		/// </summary>
		const int step = 27;
		private int _position;
		/// <summary>
		/// Last value reported, so that repeated moves to the same percentage do not raise the
		/// event again.
		/// </summary>
		private int _previous_position;
		/// <summary>
		/// Screen coordinates of the mouse when a drag began.
		/// </summary>
		private Point clickPoint;
		private Point originalPosition;
		private bool bMoving = false;
		private System.Windows.Forms.Panel scrollUp;
		private System.Windows.Forms.Panel scrollSlider;
		private System.Windows.Forms.Panel scrollDown;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		public event EventHandler ScrollPositionChanged;

		public CustomVerticalScrollbar()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public int Position
		{
			get
			{
				return _position;
			}
			set
			{
				// Stores the value and repaints; the slider panel's location is not changed here.
				_position = value;
				this.Invalidate();
			}
		}

		private void signalScrollPositionChanged()
		{
			// Fraction of the free track above the slider. With the designer sizes (height 191,
			// slider 49, arrows 5 each) the divisor is 132, so Y=5 gives 0, Y=71 gives 0.5 and
			// Y=137 gives 1.
			double position = Convert.ToDouble(this.scrollSlider.Location.Y - this.scrollUp.Height)
				/ Convert.ToDouble(this.Height - this.scrollSlider.Height - this.scrollDown.Height - this.scrollUp.Height);

			_position = Convert.ToInt32 (position * 100.0);

			// Fires only on a real change; a drag that keeps the rounded value constant raises
			// nothing.
			if (_position != _previous_position && ScrollPositionChanged != null) {
				ScrollPositionChanged (this, new EventArgs ());
			}

			_previous_position = _position;
		}

		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent() 
		{
			this.scrollDown = new System.Windows.Forms.Panel();
			this.scrollSlider = new System.Windows.Forms.Panel();
			this.scrollUp = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// scrollDown
			// 
			this.scrollDown.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.scrollDown.BackgroundImage = global::gizmorip4.Properties.Resources.scroll_down_arrow;
			this.scrollDown.Location = new System.Drawing.Point(0, 186);
			this.scrollDown.Name = "scrollDown";
			this.scrollDown.Size = new System.Drawing.Size(9, 5);
			this.scrollDown.TabIndex = 0;
			this.scrollDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.scrollDown_MouseUp);
			// 
			// scrollSlider
			// 
			this.scrollSlider.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.scrollSlider.BackgroundImage = global::gizmorip4.Properties.Resources.scroll_slider;
			this.scrollSlider.Location = new System.Drawing.Point(2, 6);
			this.scrollSlider.Name = "scrollSlider";
			this.scrollSlider.Size = new System.Drawing.Size(5, 49);
			this.scrollSlider.TabIndex = 0;
			this.scrollSlider.MouseMove += new System.Windows.Forms.MouseEventHandler(this.scrollSlider_MouseMove);
			this.scrollSlider.MouseDown += new System.Windows.Forms.MouseEventHandler(this.scrollSlider_MouseDown);
			this.scrollSlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.scrollSlider_MouseUp);
			// 
			// scrollUp
			// 
			this.scrollUp.BackgroundImage = global::gizmorip4.Properties.Resources.scroll_up_arrow;
			this.scrollUp.Location = new System.Drawing.Point(-1, 0);
			this.scrollUp.Name = "scrollUp";
			this.scrollUp.Size = new System.Drawing.Size(9, 5);
			this.scrollUp.TabIndex = 0;
			this.scrollUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.scrollUp_MouseUp);
			// 
			// CustomVerticalScrollbar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Controls.Add(this.scrollDown);
			this.Controls.Add(this.scrollSlider);
			this.Controls.Add(this.scrollUp);
			this.Name = "CustomVerticalScrollbar";
			this.Size = new System.Drawing.Size(10, 191);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CustomVerticalScrollbar_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CustomVerticalScrollbar_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CustomVerticalScrollbar_MouseUp);
			this.ResumeLayout(false);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private void scrollUp_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point point = new Point(1, this.scrollSlider.Location.Y - step);
			
			// 5 is the top limit of the track, just below the up arrow.
			if(point.Y < 5) {
				point.Y = 5;
			}
			this.scrollSlider.Location = point;
			signalScrollPositionChanged();
		}

		private void scrollDown_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point point = new Point(1, this.scrollSlider.Location.Y + step);
			
			// The lowest slider top keeps the slider clear of the down arrow: 191-49-5 = 137 with
			// the designer sizes.
			if(point.Y > (this.Height - this.scrollSlider.Height - this.scrollDown.Height)) {
				point.Y = this.Height - this.scrollSlider.Height - this.scrollDown.Height;
			}
			this.scrollSlider.Location = point;
			signalScrollPositionChanged();
		}
														   
		private void scrollSlider_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bMoving = true;
			// Screen coordinates are used rather than e.Location, because e is relative to the
			// slider, which moves while it is dragged.
			clickPoint = Control.MousePosition;
			originalPosition = this.scrollSlider.Location;
		}

		private void scrollSlider_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (bMoving)
			{
				Point curPoint = Control.MousePosition;
				// New top = top when the drag began plus how far the mouse has moved since then.
				Point point = new Point(1, this.originalPosition.Y + (curPoint.Y - this.clickPoint.Y));
			
				if(point.Y < 5) {
					point.Y =  5;
				}

				if(point.Y > (this.Height - this.scrollSlider.Height - this.scrollDown.Height)) {
					point.Y = this.Height - this.scrollSlider.Height - this.scrollDown.Height;
				}
				this.scrollSlider.Location = point;
				
				signalScrollPositionChanged();
			}
		}

		private void scrollSlider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bMoving = false;
			clickPoint.X = -1;
			clickPoint.Y = -1;
		}

		private void CustomVerticalScrollbar_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) 
		{
			bMoving = true;
			clickPoint = Control.MousePosition;
			// Places the slider's top 25 pixels above the click, which roughly centres the
			// 49-pixel slider on the cursor.
			Point point = new Point(1, e.Y - 25);
			
			if(point.Y < 5)  {
				point.Y = 5;
			}

			if(point.Y > (this.Height - this.scrollSlider.Height - this.scrollDown.Height)) {
				point.Y = this.Height - this.scrollSlider.Height - this.scrollDown.Height;
			}
			this.scrollSlider.Location = point;
			// Recorded after clamping, so a drag that follows this click continues from the
			// slider's new place.
			originalPosition = this.scrollSlider.Location;

			signalScrollPositionChanged();
		}

		private void CustomVerticalScrollbar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bMoving = false;
			clickPoint.X = -1;
			clickPoint.Y = -1;
		}

		private void CustomVerticalScrollbar_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (bMoving)
			{
				Point curPoint = Control.MousePosition;
				Point point = new Point(1, this.originalPosition.Y + (curPoint.Y - this.clickPoint.Y));
			
				if(point.Y < 5) {
					point.Y =  5;
				}

				if(point.Y > (this.Height - this.scrollSlider.Height - this.scrollDown.Height)) {
					point.Y = this.Height - this.scrollSlider.Height - this.scrollDown.Height;
				}
				this.scrollSlider.Location = point;
				
				signalScrollPositionChanged();
			}
		}

	}

}
