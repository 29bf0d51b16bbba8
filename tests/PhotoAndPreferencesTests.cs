/*
 * Covers photo recovery, the album list with its thumbnails, and the preferences dialog. Photo
 * tests build iPods with albums through Devices, run handlers by name through Ui and read private
 * controls through Ui.Get. Preference tests save through the dialog's Apply button and reload
 * Settings.Default, so values persist between tests that share it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using gizmorip4;
using SharePodLib;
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
            // One track and albums of 3 and 7 pictures give ten images in all.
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
            // Paths are made relative to output by dropping it and its separator, then sorted.
            string[] files = Directory.GetFiles(output, "*", SearchOption.AllDirectories).Select(f => f.Substring(output.Length + 1)).OrderBy(f => f).ToArray();
            Assert.Equal(10, files.Length);
            // Numbering runs across albums, so AlbumA holds 00 to 02 and AlbumB holds 03 to 09;
            // the tenth file is AlbumB 09.
            Assert.Equal("AlbumA/AlbumA 00.png", files[0]);
            Assert.Equal("AlbumB/AlbumB 09.png", files[9]);
            // 0x89 is the first byte of the PNG signature, so the chosen .png format was really
            // used.
            Assert.Equal(0x89, File.ReadAllBytes(Path.Combine(output, files[9]))[0]);
            Assert.Equal("10 images transferred to " + output, Ui.Status(form));
            form.Close();
        }

        /// <summary>
        /// An album row is the Panel whose Tag equals its row index, and it is passed as sender to
        /// label_MouseDown.
        /// </summary>
        private static void ClickAlbum(AlbumListBox albums, int row)
        {
            Panel panel = albums.Controls.OfType<Panel>().Single(p => (int)p.Tag == row);
            Ui.Call(albums, "label_MouseDown", panel, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
        }

        [Fact]
        public void ChoosingAnAlbumShowsItsThumbnailsAndClickingOneShowsThePicture()
        {
            string drives = Ui.TempFolder();
            Devices.IPod(drives, "A", 1, 3, 7);
            Form1 form = Ui.Start(drives, 1);
            Ui.Click(form, "buttonPhoto_MouseUp");
            DevicePanel device = Ui.Get<DevicePanel>(form, "devicePanel1");
            AlbumListBox albums = Ui.Get<AlbumListBox>(device, "albumListBox");
            PhotosPanel photos = Ui.Get<PhotosPanel>(form, "photosPanel1");
            Panel grid = Ui.Get<Panel>(photos, "ImageContainer");
            ClickAlbum(albums, 0);
            Ui.Pump(() => grid.Controls.Count == 3);
            // Three thumbnails fit into a grid 100 pixels high.
            Assert.Equal(100, grid.Height);
            PictureBox first = (PictureBox)grid.Controls[0];
            Ui.Call(photos, "newPic_MouseClick", first, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            // Device pictures are 32 pixels wide, so this width shows the full picture is shown
            // rather than a thumbnail.
            Assert.Equal(32, device.AlbumArtwork.Width);

            // A second album chosen while the first loads replaces it, and the old pictures go.
            ClickAlbum(albums, 1);
            // AlbumA is picked again straight after AlbumB, while AlbumB may still be loading.
            ClickAlbum(albums, 0);
            // The check holds only if every thumbnail's image belongs to the selected album, so a
            // left-over AlbumB thumbnail fails it.
            Func<bool> albumA = () => grid.Controls.Count == 3 && grid.Controls.Cast<Control>()
                .All(c => albums.SelectedImageAlbum.Images.Contains(((ImageObject)c.Tag).Image));
            Ui.Pump(albumA);
            // Rechecking after a second catches a late AlbumB load that could overwrite the AlbumA
            // thumbnails.
            Ui.Wait(1000);
            Assert.True(albumA());
            Assert.True(first.IsDisposed);
            form.Close();
        }

        [Fact]
        public void AlbumRowsRebuiltForAnotherDeviceSitWhereScrollingPutsThem()
        {
            string drives = Ui.TempFolder();
            // new int[10] gives ten albums with no pictures each.
            Devices.IPod(drives, "A", 1, new int[10]);
            Devices.IPod(drives, "B", 1, new int[10]);
            Form1 form = Ui.Start(drives, 2);
            Ui.Click(form, "buttonPhoto_MouseUp");
            DevicePanel device = Ui.Get<DevicePanel>(form, "devicePanel1");
            AlbumListBox albums = Ui.Get<AlbumListBox>(device, "albumListBox");
            // Position is set and the handler is called directly so the rows move to the 50
            // percent scroll.
            Ui.Get<CustomVerticalScrollbar>(device, "albumScrollbar").Position = 50;
            Ui.Call(device, "albumScrollbar_ScrollPositionChanged", null, EventArgs.Empty);
            Panel oldRow = albums.Controls.OfType<Panel>().First();
            // Choosing the other iPod rebuilds the album rows, and the old row panel is disposed.
            device.SelectedIpod = Ui.Get<List<IPod>>(form, "_iPods").Single(i => i != form._iPod);
            Ui.Pump(() => oldRow.IsDisposed);
            // Rows are 27 pixels high, so ten rows need 270; with a list 170 high, 50 percent
            // scrolls (270 − 170) × 50 / 100 = 50 pixels.
            int scrolled = (10 * 27 - albums.Height) * 50 / 100;
            Assert.All(albums.Controls.OfType<Panel>(), row => Assert.Equal((int)row.Tag * 27 - scrolled, row.Top));
            form.Close();
        }

        [Fact]
        public void PreferencesAreKeptAcrossASaveAndAReload()
        {
            string music = Ui.TempFolder();
            PreferencesDlg dlg = new PreferencesDlg();
            dlg.loadValues();
            // Copying to the hard drive is expected to turn EnableITunesImport off, as asserted
            // after the reload.
            Ui.Get<RadioButton>(dlg, "rbCopyToHarddrive").Checked = true;
            Ui.Get<TextBox>(dlg, "txtExportDirectory").Text = music;
            // Index 2 of the image types is expected to be .png.
            Ui.Get<ComboBox>(dlg, "cbImageTypes").SelectedIndex = 2;
            Ui.Get<CheckBox>(dlg, "cbIgnoreExistingFiles").Checked = false;
            Ui.Get<Button>(dlg, "btnApply").PerformClick();
            dlg.Dispose();

            // Reload rereads the stored values, so the asserts check what was saved rather than
            // what is in memory.
            Settings.Default.Reload();
            Assert.False(Settings.Default.EnableITunesImport);
            Assert.Equal(music, Settings.Default.ExportDirectory);
            Assert.Equal(".png", Settings.Default.DefaultImageType);
            Assert.False(Settings.Default.IgnoreExistingFiles);
            // A new dialog must load the saved choices back into its controls.
            PreferencesDlg again = new PreferencesDlg();
            again.loadValues();
            Assert.True(Ui.Get<RadioButton>(again, "rbCopyToHarddrive").Checked);
            Assert.Equal(2, Ui.Get<ComboBox>(again, "cbImageTypes").SelectedIndex);
            again.Dispose();
        }

        [Fact]
        public void BrowsingFromADriveRootOpensTheFolderBrowserThere()
        {
            PreferencesDlg dlg = new PreferencesDlg();
            FolderBrowserDialog browser = Ui.Get<FolderBrowserDialog>(dlg, "folderBrowserDialog1");
            foreach (string box in new[] { "txtExportDirectory", "txtExportPhotosDirectory" })
            {
                // SelectedPath is cleared first, so a "/" afterwards can only come from the text
                // box.
                browser.SelectedPath = "";
                Ui.Get<TextBox>(dlg, box).Text = "/";
                // Any window that opens is cancelled, so the browse handler returns.
                Timer cancel = Ui.Answer<Form>(f => f.DialogResult = DialogResult.Cancel);
                Ui.Call(dlg, box == "txtExportDirectory" ? "btnBrowseDir_Click" : "btnBrowsePhotoDir_Click", null, EventArgs.Empty);
                cancel.Stop();
                Assert.Equal("/", browser.SelectedPath);
            }
            dlg.Dispose();
        }
    }
}
