/*
 * Each test builds a temporary drives folder holding one iPod folder, starts the main form on it,
 * opens the music view and works the track grid. The first test checks the rows and the playlist's
 * artwork. The second checks the track details window and the artwork it loads on another thread.
 * The third clicks the first row's stars and then reads the device's iTunesDB.xml after the form
 * has closed, so it can see that the new rating was written back.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using gizmorip4;
using Xunit;

namespace tests
{
    public class BrowseTests
    {
        [Fact]
        public void ChoosingAPlaylistShowsItsTracksAndTheirArtwork()
        {
            string drives = Ui.TempFolder();
            Devices.IPod(drives, "A", 3);
            Form1 form = Ui.Start(drives, 1);
            Ui.Click(form, "buttonMusic_MouseUp");
            MusicPanel music = Ui.Get<MusicPanel>(form, "musicPanel1");
            DevicePanel panel = Ui.Get<DevicePanel>(form, "devicePanel1");
            // The checks below need all three tracks of the device in the grid, so they wait for
            // the rows instead of reading the grid at once.
            Ui.Pump(() => music.dataGridView1.Rows.Count == 3);
            // The bound Rating column stays hidden; the stars are drawn and clicked in the
            // separate Ratings column that the last test uses.
            Assert.False(music.dataGridView1.Columns["Rating"].Visible);
            Assert.Equal("Song 2", music.dataGridView1.Rows[1].Cells["Title"].FormattedValue);
            // The artwork is 64 pixels wide before a row is chosen and 200 after the second row
            // is, so the width alone tells the two images apart.
            Assert.Equal(64, panel.albumArtwork.BackgroundImage.Width);

            music.dataGridView1.CurrentCell = music.dataGridView1.Rows[1].Cells["Title"];
            // The current cell is moved first, and then the panel's selection handler is called
            // with the grid as sender.
            Ui.Call(form, "musicPanel1_SelectedIndexChanged", music.dataGridView1, System.EventArgs.Empty);
            Assert.Equal(200, panel.albumArtwork.BackgroundImage.Width);
            form.Close();
        }

        [Fact]
        public void TrackDetailsShowTheTrackAndItsArtwork()
        {
            string drives = Ui.TempFolder();
            Devices.IPod(drives, "A", 2);
            Form1 form = Ui.Start(drives, 1);
            Ui.Click(form, "buttonMusic_MouseUp");
            MusicPanel music = Ui.Get<MusicPanel>(form, "musicPanel1");
            DataGridView grid = music.dataGridView1;
            Ui.Pump(() => grid.Rows.Count == 2);
            // As a right click on the row does, before its menu's Details item is chosen.
            typeof(MusicPanel).GetField("currentTrack", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(music, grid.Rows[0].DataBoundItem);
            // The artwork is loaded on another thread; a control touched from there throws.
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                // The handler gets no sender, so the track it shows can come only from the
                // currentTrack field set above.
                Ui.Call(music, "showTrackDetails", null, System.EventArgs.Empty);
                DetailsView view = Application.OpenForms.OfType<DetailsView>().Single();
                PictureBox artwork = Ui.Get<PictureBox>(view, "albumArtwork");
                Ui.Pump(() => artwork.BackgroundImage != null && artwork.BackgroundImage.Width == 64);
                // The title label holds more than the title, so only its start is compared.
                Assert.StartsWith("Song 1 ", Ui.Get<Label>(view, "lblTitle").Text);
                view.Close();
            }
            finally
            {
                // The flag is process-wide, so it is reset even when an assertion fails, before
                // other tests run.
                Control.CheckForIllegalCrossThreadCalls = false;
            }
            form.Close();
        }

        [Fact]
        public void ClickingTheStarsCyclesTheRatingAndItIsSavedOnClose()
        {
            string drives = Ui.TempFolder();
            string drive = Devices.IPod(drives, "A", 2);
            Form1 form = Ui.Start(drives, 1);
            Ui.Click(form, "buttonMusic_MouseUp");
            DataGridView grid = Ui.Get<MusicPanel>(form, "musicPanel1").dataGridView1;
            // GetCellDisplayRectangle gives an empty rectangle for a cell that isn't displayed, so
            // the test also waits until the Ratings column has a width.
            Ui.Pump(() => grid.Rows.Count == 2 && grid.Columns["Ratings"].Width > 0);
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns["Ratings"].Index, 0, false);
            // The click lands 5 pixels inside the top-left corner of the first row's Ratings cell,
            // in the grid's client coordinates as GetCellDisplayRectangle gives them.
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0);
            Ui.Call(Ui.Get<MusicPanel>(form, "musicPanel1"), "dataGridView1_MouseUp", grid, click);
            // The database is read only after Close, because the rating is expected to reach the
            // device file when the form closes.
            form.Close();
            XElement track = XDocument.Load(Path.Combine(drive, "iPod_Control", "iTunes", "iTunesDB.xml")).Root.Elements("track").First();
            Assert.Equal("2", track.Attribute("rating").Value);
        }
    }
}
