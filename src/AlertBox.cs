/*
 * Shows a small "Recovery complete" dialog with a borderless, multi-line status text and two
 * buttons. OK closes the dialog, and the other button opens the folder held in OutputDirectory.
 * Callers set OutputDirectory before that button can be used, and may call SetStatusMessage from
 * any thread.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using d = System.Diagnostics;

namespace gizmorip4
{
    public class AlertBox : Form
    {
        private System.ComponentModel.IContainer components;
        private Button btnOK;
        private TextBox statusMessage;
        private Button btnOpenOutputDirectory;
        private string _outputDirectory;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertBox));
            this.btnOK = new System.Windows.Forms.Button();
            this.statusMessage = new System.Windows.Forms.TextBox();
            this.btnOpenOutputDirectory = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(292, 94);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // statusMessage
            // 
            this.statusMessage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.statusMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.statusMessage.Location = new System.Drawing.Point(12, 12);
            this.statusMessage.Multiline = true;
            this.statusMessage.Name = "statusMessage";
            this.statusMessage.Size = new System.Drawing.Size(355, 76);
            this.statusMessage.TabIndex = 1;
            // 
            // btnOpenOutputDirectory
            // 
            this.btnOpenOutputDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenOutputDirectory.Location = new System.Drawing.Point(168, 94);
            this.btnOpenOutputDirectory.Name = "btnOpenOutputDirectory";
            this.btnOpenOutputDirectory.Size = new System.Drawing.Size(118, 23);
            this.btnOpenOutputDirectory.TabIndex = 0;
            this.btnOpenOutputDirectory.Text = "Open output directory";
            this.btnOpenOutputDirectory.UseVisualStyleBackColor = true;
            this.btnOpenOutputDirectory.Click += new System.EventHandler(this.btnOpenOutputDirectory_Click);
            // 
            // AlertBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(379, 128);
            this.Controls.Add(this.statusMessage);
            this.Controls.Add(this.btnOpenOutputDirectory);
            this.Controls.Add(this.btnOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AlertBox";
            this.Text = "Recovery complete";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public AlertBox()
        {
            InitializeComponent();
        }

        public String OutputDirectory
        {
            get { return this._outputDirectory; }
            set { this._outputDirectory = value; }
        }

        private string StatusMessage
        {
            get { return this.statusMessage.Text; }
            set { this.statusMessage.Text = value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOpenOutputDirectory_Click(object sender, EventArgs e)
        {
            // The check runs at click time. A folder removed after OutputDirectory was set, or a
            // null value, ends in a message box rather than a call to Program.Open.
            if (Directory.Exists(this._outputDirectory))
            {
                Program.Open(this._outputDirectory);
            }
            else
            {
                MessageBox.Show("The directory does not exist: " + this._outputDirectory);
            }
        }

        public delegate void SetStatusMessageDelegate(String input);

        public void SetStatusMessage(String input)
        {
            // Off the UI thread, the method calls itself again through Invoke on the text box's
            // thread and waits until the text is set. On the UI thread it writes the text
            // directly.
            if (this.statusMessage.InvokeRequired)
            {
                this.statusMessage.Invoke(new SetStatusMessageDelegate(this.SetStatusMessage), new object[] { input });
            }
            else
            {
                this.statusMessage.Text = input;
            }
        }
    }
}
