/*
 * Tests copying tracks from the device to an export folder: the whole device, ticked rows, a
 * playlist run stopped at once, existing files, a failed run, opening the output folder, the
 * unregistered track limit and a wrong registration code. Start builds one iPod and sets the
 * export settings without iTunes import. Recover clicks a handler and pumps until the AlertBox has
 * closed and _exporter is null, so the next run starts only after the previous one has ended.
 * Files lists the output as sorted relative paths.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using gizmorip4;
using Xunit;
using Settings = gizmorip4.Properties.Settings;

namespace tests
{
    public class RecoverTests
    {
        /// <summary>Starts the program on an iPod with the given tracks, exporting to a new folder
        /// without iTunes import.</summary>
        private static Form1 Start(int tracks, out string output)
        {
            string drives = Ui.TempFolder();
            Devices.IPod(drives, "A", tracks);
            output = Ui.TempFolder();
            Settings.Default.ExportDirectory = output;
            Settings.Default.EnableITunesImport = false;
            // Existing files are skipped unless a test turns this off.
            Settings.Default.IgnoreExistingFiles = true;
            return Ui.Start(drives, 1);
        }

        /// <summary>Runs a recovery through the given handler and closes the AlertBox at its end,
        /// after running use on it, if given.</summary>
        private static void Recover(Form1 form, string handler, Action<AlertBox> use = null)
        {
            bool done = false;
            // use runs before the box closes, so it can click buttons in the alert.
            Timer answer = Ui.Answer<AlertBox>(box => { use?.Invoke(box); done = true; box.Close(); });
            Ui.Click(form, handler);
            // The alert alone does not mean the run is over; a null _exporter is awaited as well.
            Ui.Pump(() => done && Ui.Get<object>(form, "_exporter") == null);
            answer.Stop();
        }

        private static string[] Files(string output)
        {
            return Directory.GetFiles(output, "*", SearchOption.AllDirectories)
                .Select(f => f.Substring(output.Length + 1)).OrderBy(f => f).ToArray();
        }

        [Fact]
        public void RipFilesCopiesEveryTrackAsAlbumArtistAlbumTitle()
        {
            string output;
            Form1 form = Start(3, out output);
            Recover(form, "buttonRipFiles_MouseUp");
            // Tracks 1 and 3 have albumArtist Various and album Odd; track 2 has an empty
            // albumArtist, so it falls back to its artist and album Even.
            Assert.Equal(new[] { "Ann/Even/Song 2.mp3", "Various/Odd/Song 1.mp3", "Various/Odd/Song 3.mp3" }, Files(output));
            Assert.Equal("3 tracks copied, 0 skipped, 0 failed", Ui.Status(form));
            Assert.Equal("100% Complete", Ui.Get<Label>(form, "lblProgressStatus").Text);
            form.Close();
        }

        [Fact]
        public void RecoverSelectedTracksCopiesTheRowsTickedByClicks()
        {
            string output;
            Form1 form = Start(3, out output);
            Ui.Click(form, "buttonMusic_MouseUp");
            DataGridView grid = Ui.Get<MusicPanel>(form, "musicPanel1").dataGridView1;
            // Clicks on rows 0, 2, 0, 1 tick row 0 twice and leave it unticked, while rows 1 and 2
            // end up ticked.
            foreach (int row in new[] { 0, 2, 0, 1 })
            {
                // The clicked cell is made current before its content click is raised.
                grid.CurrentCell = grid.Rows[row].Cells[0];
                Ui.Call(grid, "OnCellContentClick", new DataGridViewCellEventArgs(0, row));
            }
            // Mono draws a tick only for a boolean value.
            Assert.Equal(new object[] { false, true, true }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
            Recover(form, "recoverSelectedTracksToolStripMenuItem_Click");
            // Only rows 1 and 2, that is Songs 2 and 3, are copied.
            Assert.Equal(new[] { "Ann/Even/Song 2.mp3", "Various/Odd/Song 3.mp3" }, Files(output));
            form.Close();
        }

        [Fact]
        public void ExistingFilesAreSkippedOrGetAnIndex()
        {
            string output;
            Form1 form = Start(2, out output);
            Recover(form, "buttonRipFiles_MouseUp");
            // The second run finds both files already there and skips them.
            Recover(form, "buttonRipFiles_MouseUp");
            Assert.Equal(2, Files(output).Length);
            Assert.Equal("0 tracks copied, 2 skipped, 0 failed", Ui.Status(form));

            // With skipping off, an existing name gets an index such as " (1)", which doubles the
            // file count to four.
            Settings.Default.IgnoreExistingFiles = false;
            Recover(form, "buttonRipFiles_MouseUp");
            Assert.Contains("Various/Odd/Song 1 (1).mp3", Files(output));
            Assert.Equal(4, Files(output).Length);
            form.Close();
        }

        [Fact]
        public void AFailedCopyEndsTheRunSoTheNextCanStart()
        {
            string output;
            Form1 form = Start(1, out output);
            // Without an export folder, the copy goes to Music/GizmoRip, here a file.
            string music = Ui.TempFolder();
            // A plain file named GizmoRip stands where the folder must be created, so the copy
            // fails.
            File.WriteAllText(Path.Combine(music, "GizmoRip"), "");
            Environment.SetEnvironmentVariable("XDG_MUSIC_DIR", music);
            Settings.Default.ExportDirectory = "";
            Ui.Click(form, "buttonRipFiles_MouseUp");
            Ui.Pump(() => Ui.Status(form) == "There was an error copying your music.");
            // The music folder variable and export folder are restored so the next run can
            // succeed.
            Environment.SetEnvironmentVariable("XDG_MUSIC_DIR", null);
            Settings.Default.ExportDirectory = output;
            // This run must start, which shows that the failed run released its exporter.
            Recover(form, "buttonRipFiles_MouseUp");
            Assert.Single(Files(output));
            form.Close();
        }

        [Fact]
        public void StopRecoveryEndsTheCopy()
        {
            string output;
            Form1 form = Start(3, out output);
            bool done = false;
            Timer answer = Ui.Answer<AlertBox>(box => { done = true; box.Close(); });
            Ui.Click(form, "recoverSelectedPlaylistsToolStripMenuItem_Click");
            // Stopping right after starting, on the same thread, leaves the output empty.
            Ui.Click(form, "stopRecoveryToolStripMenuItem_Click");
            Ui.Pump(() => done && Ui.Get<object>(form, "_exporter") == null);
            answer.Stop();
            Assert.Empty(Files(output));
            form.Close();
        }

        [Fact]
        public void OpenOutputDirectoryHandsTheFolderToTheDesktopOpener()
        {
            string output;
            Form1 form = Start(1, out output);
            string opened = Path.Combine(Ui.TempFolder(), "opened");
            Environment.SetEnvironmentVariable("XDG_OPEN_LOG", opened);
            // The test directory goes first on PATH so the desktop opener is looked up there; the
            // file named by XDG_OPEN_LOG is expected to receive the opened folder.
            Environment.SetEnvironmentVariable("PATH", AppDomain.CurrentDomain.BaseDirectory + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            Recover(form, "buttonRipFiles_MouseUp", box => Ui.Get<Button>(box, "btnOpenOutputDirectory").PerformClick());
            // The trailing newline marks a complete write before the content is compared.
            Ui.Pump(() => File.Exists(opened) && File.ReadAllText(opened).EndsWith("\n"));
            Assert.Equal(output + "\n", File.ReadAllText(opened));
            form.Close();
        }

        [Fact]
        public void UnregisteredRecoveryStopsAfterNineTracks()
        {
            string output;
            Form1 form = Start(12, out output);
            // The registration form that appears during the run is closed, and only nine of the
            // twelve tracks are copied.
            Timer answer = Ui.Answer<RegistrationForm>(f => f.Close());
            Recover(form, "buttonRipFiles_MouseUp");
            answer.Stop();
            Assert.Equal(9, Files(output).Length);
            form.Close();
        }

        [Fact]
        public void RegisterRefusesAWrongCodeAndSavesNothing()
        {
            string output;
            Form1 form = Start(1, out output);
            string message = null;
            Timer answer = Ui.Answer<RegistrationForm>(f =>
            {
                Ui.Get<TextBox>(f, "txtName").Text = "Test User";
                // This code must be refused, leaving a "don't match" message and bValidCodeFound
                // false.
                Ui.Get<TextBox>(f, "txtCode").Text = "ABCDEF-ABCDEF-ABCDEF-ABCDEF";
                Ui.Get<Button>(f, "btnRegister").PerformClick();
                message = Ui.Get<Label>(f, "lblMessage").Text;
                f.Close();
            });
            // The form opens modally, and the timer answers it inside its loop, so message is set
            // when Click returns.
            Ui.Click(form, "purchaseToolStripMenuItem_Click");
            answer.Stop();
            Assert.Contains("don't match", message);
            Assert.False(Ui.Get<bool>(form, "bValidCodeFound"));
            form.Close();
        }
    }
}
