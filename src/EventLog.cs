using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace gizmorip4
{
    /// <summary>
    /// Window listing the messages written with WriteLog. Closing it only hides it, so it can be
    /// shown again with Visible = true.
    /// </summary>
    public class EventLog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox txtLog;
        // All lines written so far. Guarded by locking the list itself.
        private readonly List<string> lines = new List<string>();
        // How many of the lines are already in txtLog. Used on the UI thread only.
        private int shownCount = 0;

        public EventLog()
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
            this.txtLog = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtLog
            // 
            this.txtLog.BackColor = System.Drawing.Color.White;
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Location = new System.Drawing.Point(0, 0);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size(500, 350);
            this.txtLog.TabIndex = 0;
            this.txtLog.WordWrap = false;
            // 
            // EventLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 350);
            this.Controls.Add(this.txtLog);
            this.Name = "EventLog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Event Log";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EventLog_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Adds a line to the log. Safe from any thread, and before the window was ever shown:
        /// the line is stored, and the text box is updated on the UI thread once a handle exists.
        /// </summary>
        public void WriteLog(string message)
        {
            lock (lines)
            {
                lines.Add(DateTime.Now.ToString("HH:mm:ss") + "  " + message);
            }
            try
            {
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(new MethodInvoker(this.showNewLines));
                }
            }
            catch (Exception)
            {
                // The handle went away (the program is closing); the line stays stored.
            }
        }

        /// <summary>
        /// Appends the stored lines not yet in the text box. Runs on the UI thread; calling it
        /// more often than needed does no harm.
        /// </summary>
        private void showNewLines()
        {
            StringBuilder sb = new StringBuilder();
            lock (lines)
            {
                for (int i = shownCount; i < lines.Count; i++)
                {
                    sb.Append(lines[i]);
                    sb.Append(Environment.NewLine);
                }
                shownCount = lines.Count;
            }
            if (sb.Length > 0)
            {
                this.txtLog.AppendText(sb.ToString());
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Lines written before the handle existed were not posted, so pick them up now.
            this.BeginInvoke(new MethodInvoker(this.showNewLines));
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible)
            {
                showNewLines();
            }
        }

        private void EventLog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by the user only hides the window so Visible = true brings it back.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
