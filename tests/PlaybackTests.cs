/*
 * Plays the first of two generated tracks, checks the status text and scrubber while it plays,
 * checks that pause freezes the position, then skips forward and waits for playback to end.
 */
using System.Windows.Forms;
using gizmorip4;
using Xunit;

namespace tests
{
    public class PlaybackTests
    {
        [Fact]
        public void PlayStartsTheCurrentTrackAndPauseHoldsIt()
        {
            string drives = Ui.TempFolder();
            Devices.IPod(drives, "A", 2);
            Form1 form = Ui.Start(drives, 1);
            Ui.Click(form, "buttonMusic_MouseUp");
            DevicePanel panel = Ui.Get<DevicePanel>(form, "devicePanel1");

            Ui.Call(form, "musicControls1_PlayButtonPressed", form, System.EventArgs.Empty);
            Ui.Wait(600);
            Assert.True(panel.IsPlaying);
            // Generated tracks last three seconds, hence 00:00:03.
            Assert.StartsWith("Playing Song 1 - Ann 00:00:03", Ui.Status(form));
            Assert.True(Ui.Get<ScrubberControl>(form, "scrubberControl1").Position > 0);

            Ui.Call(form, "musicControls1_PauseButtonPressed", form, System.EventArgs.Empty);
            // The position is read right after pausing and must stay the same through the wait.
            uint held = panel.Position;
            Ui.Wait(400);
            Assert.True(panel.IsPaused);
            Assert.Equal(held, panel.Position);

            Ui.Call(form, "musicControls1_ForwardButtonPressed", form, System.EventArgs.Empty);
            Ui.Call(form, "musicControls1_PlayButtonPressed", form, System.EventArgs.Empty);
            // The second track is also three seconds long, so playback stops well inside the
            // eight-second limit.
            Ui.Pump(() => !panel.IsPlaying, 8000);
            form.Close();
        }
    }
}
