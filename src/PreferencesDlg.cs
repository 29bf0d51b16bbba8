/*
 * A preferences dialog that writes each setting to the application settings and calls Save as soon
 * as its control changes, showing a note in the status label. loadValues copies the stored
 * settings into the controls. Those assignments raise the same change handlers, which write the
 * values straight back and enable the buttons, so loadValues disables Done again at its end. Apply
 * also creates missing export directories and stores a path only if that directory exists.
 * SetStatusMessage lets code on other threads update the status label.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace gizmorip4
{
    public partial class PreferencesDlg : Form
    {
        /// <summary>
        /// Matches SetStatusMessage so it can be passed to Invoke.
        /// </summary>
        public delegate void SetStatusMessageDelegate(String input);
        public PreferencesDlg()
        {
            InitializeComponent();
            // Done stays disabled until some setting changes or Reset is used.
            btnDone.Enabled = false;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            if (rbEnableITunesImport.Checked)
                Properties.Settings.Default.EnableITunesImport = true;
            else
                Properties.Settings.Default.EnableITunesImport = false;

                  
            //Create the directories if they don't already exist
            try
            {
                // An empty box is skipped, so no directory is created for it.
                if (!Directory.Exists(this.txtExportDirectory.Text) && this.txtExportDirectory.Text != "")
                {
                    Directory.CreateDirectory(this.txtExportDirectory.Text);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Unable to create directory: " + this.txtExportDirectory.Text);
            }

            // Stores the path only if it exists now, whether it was there before or just created;
            // a failed creation leaves the stored value alone here.
            if (Directory.Exists(this.txtExportDirectory.Text))
            {
                Properties.Settings.Default.ExportDirectory = this.txtExportDirectory.Text;
            }

            //Create the photo export diretory if it doesn't already exist
            try
            {
                if (!Directory.Exists(this.txtExportPhotosDirectory.Text) && this.txtExportPhotosDirectory.Text != "")
                {
                    Directory.CreateDirectory(this.txtExportPhotosDirectory.Text);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Unable to create directory: " + this.txtExportPhotosDirectory.Text);
            }

            if (Directory.Exists(this.txtExportPhotosDirectory.Text))
            {
                Properties.Settings.Default.ExportPhotosDirectory = this.txtExportPhotosDirectory.Text;
            }

            Properties.Settings.Default.Save();
            btnApply.Enabled = false;

        }

        private void btnReset_Click(object sender, EventArgs e)
        {

            // Button2 (No) is the default, so pressing Enter does not clear anything.
            DialogResult dr = MessageBox.Show("Are you sure you want to clear your preferences?", "Clear Preferences", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (dr == DialogResult.Yes)
            {
                // Each assignment below that changes a control raises its change handler, which
                // saves that default at once.
                this.rbEnableITunesImport.Checked = true;
                this.rbCopyToHarddrive.Checked = false;
                this.txtExportDirectory.Text = "";
                this.txtExportPhotosDirectory.Text = "";
                this.cbImageTypes.SelectedIndex = 0;
                this.cbIgnoreExistingFiles.Checked = true;
                
            }
            // Runs for every answer, including No and Cancel.
            btnDone.Enabled = true;
        }


        public void loadValues()
        {
            if (Properties.Settings.Default.EnableITunesImport)
            {
                this.rbEnableITunesImport.Checked = true;
            }
            else
            {
                this.rbCopyToHarddrive.Checked = true;
            }

            // Only a true value is copied; when the setting is false the check box keeps whatever
            // state it already had.
            if (Properties.Settings.Default.IgnoreExistingFiles)
            {
                this.cbIgnoreExistingFiles.Checked = Properties.Settings.Default.IgnoreExistingFiles;
            }

            this.txtExportDirectory.Text = Properties.Settings.Default.ExportDirectory;
            this.txtExportPhotosDirectory.Text = Properties.Settings.Default.ExportPhotosDirectory;

            if (Properties.Settings.Default.DefaultImageType == ".bmp")
            {
                cbImageTypes.SelectedIndex = 1;
            }
            else if (Properties.Settings.Default.DefaultImageType == ".png")
            {
                cbImageTypes.SelectedIndex = 2;
            }
            else if (Properties.Settings.Default.DefaultImageType == ".gif")
            {
                cbImageTypes.SelectedIndex = 3;
            }
            else if (Properties.Settings.Default.DefaultImageType == ".tif")
            {
                cbImageTypes.SelectedIndex = 4;
            }
            else
            {
                // Any other stored value, including ".jpg" and an empty one, selects ".jpg"; if
                // the index changes, the handler saves ".jpg" back.
                cbImageTypes.SelectedIndex = 0;
            }

            // The assignments above have run the change handlers, which enabled Done; this
            // disables it again after loading.
            btnDone.Enabled = false;
        }

        private void btnBrowseDir_Click(object sender, EventArgs e)
        {
            // Picking a folder implies copying to disk, so that option is selected first; this
            // itself saves the setting through its handler.
            rbCopyToHarddrive.Checked = true;
            if (this.txtExportDirectory.Text != "")
            {
                // The browser opens at the parent of the current folder, or of the program's
                // folder when the box is empty. A drive root has no parent and opens as itself.
                this.folderBrowserDialog1.SelectedPath = (System.IO.Directory.GetParent(this.txtExportDirectory.Text) ?? new DirectoryInfo(this.txtExportDirectory.Text)).ToString();
            }
            else
            {
                // The parent of the executable's path is the program's own folder.
                this.folderBrowserDialog1.SelectedPath = System.IO.Directory.GetParent(Application.ExecutablePath).ToString();
            }
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                // Only an existing folder is accepted into the text box; this change then saves
                // the path through its TextChanged handler.
                if (Directory.Exists(this.folderBrowserDialog1.SelectedPath))
                {
                    this.txtExportDirectory.Text = this.folderBrowserDialog1.SelectedPath;
                }
            }
        }

        private void rbEnableITunesImport_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
            btnDone.Enabled = true;

            // Checking one radio button unchecks the other, so both handlers run; both read
            // rbEnableITunesImport, so the stored value is the same whichever ran.
            if (rbEnableITunesImport.Checked)
                Properties.Settings.Default.EnableITunesImport = true;
            else
                Properties.Settings.Default.EnableITunesImport = false;

            Properties.Settings.Default.Save();
                this.StatusMessage.Text = "\"Import music to iTunes\" setting saved.";
        }

        private void rbCopyToHarddrive_CheckedChanged(object sender, EventArgs e)
        {
           btnApply.Enabled = true;
            btnDone.Enabled = true;

            if (rbEnableITunesImport.Checked)
                Properties.Settings.Default.EnableITunesImport = true;
            else
                Properties.Settings.Default.EnableITunesImport = false;

            Properties.Settings.Default.Save();
                this.StatusMessage.Text = "\"Copy music to harddrive\" setting saved.";
        }

        private void txtExportDirectory_TextChanged(object sender, EventArgs e)
        {
            btnDone.Enabled = true;
            btnApply.Enabled = true;
            // Saves on every edit, with no check that the directory exists, unlike the Apply path.
            Properties.Settings.Default.ExportDirectory = this.txtExportDirectory.Text;
            Properties.Settings.Default.Save();
            this.StatusMessage.Text = "\"Export music directory\" setting saved.";

        }

        private void txtExportPhotosDir_TextChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
            btnDone.Enabled = true;
            Properties.Settings.Default.ExportPhotosDirectory = this.txtExportPhotosDirectory.Text;
            Properties.Settings.Default.Save();
            this.StatusMessage.Text = "\"Export photos directory\" setting saved.";

        }


        private void cbImageTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
            btnDone.Enabled = true;
            // Stores the item's text, such as ".png", which loadValues maps back to an index.
            Properties.Settings.Default.DefaultImageType = cbImageTypes.Text;
            Properties.Settings.Default.Save();
            this.StatusMessage.Text = "\"Image export type\" setting saved.";

        }

        private void btnBrowsePhotoDir_Click(object sender, EventArgs e)
        {
            if (this.txtExportPhotosDirectory.Text != "")
            {
                this.folderBrowserDialog1.SelectedPath
                    = (System.IO.Directory.GetParent(this.txtExportPhotosDirectory.Text) ?? new DirectoryInfo(this.txtExportPhotosDirectory.Text)).ToString();
            }
            else
            {
                this.folderBrowserDialog1.SelectedPath
                    = System.IO.Directory.GetParent(Application.ExecutablePath).ToString();
            }
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                if (Directory.Exists(this.folderBrowserDialog1.SelectedPath))
                {
                    this.txtExportPhotosDirectory.Text = this.folderBrowserDialog1.SelectedPath;
                }
            }
        }

        public void SetStatusMessage(String input)
        {
            // When called from a thread other than the UI thread, the call is sent to the label's
            // thread and repeated there, where InvokeRequired is false; Invoke waits until the
            // label is set.
            if (this.StatusMessage.InvokeRequired)
            {
                StatusMessage.Invoke(new SetStatusMessageDelegate(this.SetStatusMessage), 
                    new object[] { input});
            }
            else
            {
                this.StatusMessage.Text = input;
            }
        }

        private void cbIgnoreExistingFiles_CheckedChanged(object sender, EventArgs e)
        {
            // Saved at once; unlike the other handlers, this one leaves Apply and Done unchanged.
            Properties.Settings.Default.IgnoreExistingFiles = this.cbIgnoreExistingFiles.Checked;
            Properties.Settings.Default.Save();
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
