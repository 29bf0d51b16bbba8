/*
 * Tests the iTunes side of recovery: importing copied tracks into a library file under the user's
 * Music/iTunes folder, restoring device play counts and ratings for ticked tracks, the error path
 * when that folder is missing, and padding time strings to the device format. Each test builds one
 * iPod with Devices and starts Form1 through Ui. Dialogs are answered by Ui.Answer timers, which
 * are stopped once the run is done. Dispose deletes the iTunes folder, so each test starts without
 * a library.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using gizmorip4;
using Xunit;
using Settings = gizmorip4.Properties.Settings;

namespace tests
{
    public class ITunesTests : IDisposable
    {
        /// <summary>
        /// The test works on the real user Music/iTunes folder, so Dispose removes it after each
        /// test.
        /// </summary>
        private readonly string iTunes = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyMusic), "iTunes");

        public void Dispose()
        {
            if (Directory.Exists(iTunes))
            {
                Directory.Delete(iTunes, true);
            }
        }

        private XElement[] Library()
        {
            return XDocument.Load(Path.Combine(iTunes, "iTunes Library.xml")).Root.Elements("track").ToArray();
        }

        /// <summary>
        /// Settings are set before the form starts, and each call gets fresh drive and output
        /// folders.
        /// </summary>
        private static Form1 Start(int tracks, out string output)
        {
            string drives = Ui.TempFolder();
            Devices.IPod(drives, "A", tracks);
            output = Ui.TempFolder();
            Settings.Default.ExportDirectory = output;
            Settings.Default.EnableITunesImport = true;
            return Ui.Start(drives, 1);
        }

        [Fact]
        public void RecoveredTracksAreImportedAndGetTheDevicesPlayCountsAndRatings()
        {
            // The folder exists before the run, so the import path is taken, unlike the test
            // without iTunes.
            Directory.CreateDirectory(iTunes);
            string output;
            Form1 form = Start(3, out output);
            bool done = false;
            // A run declined at the warning leaves the next accepted one to restore the metadata.
            DialogResult answer = DialogResult.Cancel;
            // The lambda reads answer on every tick, so setting it to OK before the second click
            // changes how the next warning is answered.
            Timer warning = Ui.Answer<WarningBox>(box => box.DialogResult = answer);
            Timer alert = Ui.Answer<AlertBox>(box => { done = true; box.Close(); });
            Ui.Click(form, "buttonRipFiles_MouseUp");
            Assert.Equal("Recovery canceled", Ui.Status(form));
            answer = DialogResult.OK;
            Ui.Click(form, "buttonRipFiles_MouseUp");
            // The wait compares against the status text exactly as the program writes it.
            Ui.Pump(() => done && Ui.Status(form) == "Metadate has been updated for 3 tracks.");
            warning.Stop();
            alert.Stop();
            XElement song3 = Library().Single(t => t.Attribute("name").Value == "Song 3");
            // Track 3 is odd and its albumArtist is Various, so its location is Various/Odd/Song
            // 3.mp3.
            Assert.Equal(Path.Combine(output, "Various", "Odd", "Song 3.mp3"), song3.Attribute("location").Value);
            Assert.Equal("3", song3.Attribute("playedCount").Value);
            // The device rating for track 3 is 3 % 6 = 3, and it appears in the library as 60.
            Assert.Equal("60", song3.Attribute("rating").Value);
            Assert.Equal("note 3", song3.Attribute("comment").Value);
            // Track 3 has day digit 3 % 9 + 1 = 4, which shows up as playedDate.
            Assert.Equal("2009-05-04T10:00:00", song3.Attribute("playedDate").Value);
            form.Close();
        }

        [Fact]
        public void RecoverMetadataRestoresOnlyTheTickedTracks()
        {
            Directory.CreateDirectory(iTunes);
            // A prepared library holds the same three songs with no play counts, so any
            // playedCount found later was written by the recovery.
            new XElement("library", Enumerable.Range(1, 3).Select(i => new XElement("track", new XAttribute("kind", "File"),
                new XAttribute("name", "Song " + i), new XAttribute("artist", "Ann"), new XAttribute("album", i % 2 == 0 ? "Even" : "Odd"),
                new XAttribute("seconds", 3)))).Save(Path.Combine(iTunes, "iTunes Library.xml"));
            string output;
            Form1 form = Start(3, out output);
            Ui.Click(form, "buttonMusic_MouseUp");
            DataGridView grid = Ui.Get<MusicPanel>(form, "musicPanel1").dataGridView1;
            foreach (int row in new[] { 0, 2 })
            {
                DataGridViewCheckBoxCell tick = (DataGridViewCheckBoxCell)grid.Rows[row].Cells[0];
                tick.Value = tick.TrueValue;
            }
            Ui.Click(form, "recoverMetadataToolStripMenuItem_Click");
            Ui.Pump(() => Ui.Status(form) == "Metadate has been updated for 2 tracks.");
            // Casting a missing attribute to string gives null, which ?? turns into "", so the
            // unticked Song 2 reads as "".
            Assert.Equal(new[] { "1", "", "3" }, Library().Select(t => (string)t.Attribute("playedCount") ?? "").ToArray());
            form.Close();
        }

        [Fact]
        public void WithoutITunesTheErrorDialogShowsAndTheTracksAreStillCopied()
        {
            // No iTunes folder is created here, yet the two tracks must still reach the output
            // folder after the error dialog.
            string output;
            Form1 form = Start(2, out output);
            bool error = false, done = false;
            Timer errorDialog = Ui.Answer<ErrorDialog>(box => { error = true; box.Close(); });
            Timer warning = Ui.Answer<WarningBox>(box => box.DialogResult = DialogResult.OK);
            Timer alert = Ui.Answer<AlertBox>(box => { done = true; box.Close(); });
            Ui.Click(form, "buttonRipFiles_MouseUp");
            Ui.Pump(() => error && done);
            errorDialog.Stop();
            warning.Stop();
            alert.Stop();
            Assert.Equal(2, Directory.GetFiles(output, "*.mp3", SearchOption.AllDirectories).Length);
            form.Close();
        }

        /// <summary>
        /// Times are padded to hh:mm:ss; a bare "5" and null give "", while "45" becomes 00:00:45.
        /// </summary>
        [Theory]
        [InlineData("45", "00:00:45")]
        [InlineData("0:45", "00:00:45")]
        [InlineData("3:25", "00:03:25")]
        [InlineData("12:05", "00:12:05")]
        [InlineData("1:02:03", "01:02:03")]
        [InlineData("12:02:03", "12:02:03")]
        [InlineData("5", "")]
        [InlineData(null, "")]
        public void ITunesTimesArePaddedToTheDeviceLength(string time, string padded)
        {
            // Zero devices are expected, so Start only waits for an empty device search.
            Form1 form = Ui.Start(Ui.TempFolder(), 0);
            Assert.Equal(padded, Ui.Call(form, "padTimeString", time));
            form.Close();
        }
    }
}
