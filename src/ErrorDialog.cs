/*
 * Shows a fixed-size notice dialog built entirely in InitializeComponent: one message label and an
 * OK button serving as both accept and cancel button, so Enter, Escape or a click closes it with
 * DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace gizmorip4
{
    /// <summary>
    /// Tells the user that iTunes could not be started, so the music is only copied to the hard
    /// drive.
    /// </summary>
    public class ErrorDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblMessage;
        private Button btnOK;

        public ErrorDialog()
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
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(355, 76);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "iTunes could not be started."
                + "\r\n\r\nThe music will be copied to the hard drive without importing it into iTunes.";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(292, 94);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // ErrorDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(379, 128);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "iTunes not available";
            this.ResumeLayout(false);
        }
    }
}
