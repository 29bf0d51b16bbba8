/*
 * Shows a fixed-size About dialog whose title and heading carry the program name and whose second
 * label carries the assembly version. The single OK button is both accept and cancel button, so
 * Enter, Escape or a click closes it with DialogResult.OK.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace gizmorip4
{
    /// <summary>
    /// Shows the program's name and version, both read from the assembly.
    /// </summary>
    public class AboutDlg : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblProductName;
        private Label lblVersion;
        private Button btnOK;

        public AboutDlg()
        {
            // Must run first, because the labels are null until it creates them.
            InitializeComponent();
            // The name comes from the assembly's Product attribute, falling back to the assembly
            // name when that is empty.
            AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
            string productName = Application.ProductName;
            if (String.IsNullOrEmpty(productName))
            {
                productName = assemblyName.Name;
            }
            // Replaces the plain "About" title set in InitializeComponent.
            this.Text = "About " + productName;
            this.lblProductName.Text = productName;
            this.lblVersion.Text = "Version " + assemblyName.Version;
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
            this.lblProductName = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblProductName
            // 
            this.lblProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblProductName.Location = new System.Drawing.Point(12, 12);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(255, 24);
            this.lblProductName.TabIndex = 1;
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(12, 42);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(255, 18);
            this.lblVersion.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(192, 70);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // AboutDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(279, 104);
            this.Controls.Add(this.lblProductName);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About";
            this.ResumeLayout(false);
        }
    }
}
