using System.IO;
using System.Linq;
using System.Windows.Forms;
using gizmorip4;
using Xunit;
using Settings = gizmorip4.Properties.Settings;

namespace tests
{
    public class PhotoAndPreferencesTests
    {
        [Fact]
        public void RecoverPhotosSavesEveryAlbumInTheChosenFormat()
        {
            string drives = Ui.TempFolder();
            Devices.IPod(drives, "A", 1, 3, 7);
            string output = Ui.TempFolder();
            Settings.Default.ExportPhotosDirectory = output;
            Settings.Default.DefaultImageType = ".png";
            Form1 form = Ui.Start(drives, 1);
            bool done = false;
            Timer alert = Ui.Answer<AlertBox>(box => { done = true; box.Close(); });
            Ui.Click(form, "recoverPhotosToolStripMenuItem_Click");
            Ui.Pump(() => done);
            alert.Stop();
            string[] files = Directory.GetFiles(output, "*", SearchOption.AllDirectories).Select(f => f.Substring(output.Length + 1)).OrderBy(f => f).ToArray();
            Assert.Equal(10, files.Length);
            Assert.Equal("AlbumA/AlbumA 00.png", files[0]);
            Assert.Equal("AlbumB/AlbumB 09.png", files[9]);
            Assert.Equal(0x89, File.ReadAllBytes(Path.Combine(output, files[9]))[0]);
            Assert.Equal("10 images transferred to " + output, Ui.Status(form));
            form.Close();
        }

        [Fact]
        public void PreferencesAreKeptAcrossASaveAndAReload()
        {
            string music = Ui.TempFolder();
            PreferencesDlg dlg = new PreferencesDlg();
            dlg.loadValues();
            Ui.Get<RadioButton>(dlg, "rbCopyToHarddrive").Checked = true;
            Ui.Get<TextBox>(dlg, "txtExportDirectory").Text = music;
            Ui.Get<ComboBox>(dlg, "cbImageTypes").SelectedIndex = 2;
            Ui.Get<CheckBox>(dlg, "cbIgnoreExistingFiles").Checked = false;
            Ui.Get<Button>(dlg, "btnApply").PerformClick();
            dlg.Dispose();

            Settings.Default.Reload();
            Assert.False(Settings.Default.EnableITunesImport);
            Assert.Equal(music, Settings.Default.ExportDirectory);
            Assert.Equal(".png", Settings.Default.DefaultImageType);
            Assert.False(Settings.Default.IgnoreExistingFiles);
            PreferencesDlg again = new PreferencesDlg();
            again.loadValues();
            Assert.True(Ui.Get<RadioButton>(again, "rbCopyToHarddrive").Checked);
            Assert.Equal(2, Ui.Get<ComboBox>(again, "cbImageTypes").SelectedIndex);
            again.Dispose();
        }
    }
}
