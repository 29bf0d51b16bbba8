/*
 * Tests device discovery through the drives folder. The first test starts with an iPod and an
 * iPhone and checks the device tab's labels for the first device. The second test adds and deletes
 * device folders while the form runs, and then waits until the device panel's count and the status
 * text follow each change.
 */
using System.IO;
using System.Windows.Forms;
using gizmorip4;
using Xunit;

namespace tests
{
    public class DeviceTests
    {
        [Fact]
        public void SearchListsEveryDeviceAndTheDeviceTabShowsTheFirst()
        {
            string drives = Ui.TempFolder();
            Devices.IPod(drives, "A", 3);
            Devices.IPhone(drives, "B", 2);
            Form1 form = Ui.Start(drives, 2);
            DeviceInfo info = Ui.Get<DeviceInfo>(form, "deviceInfo1");
            // Drive folders are listed in ordinal order, so A, the iPod, is the device shown, and
            // these values are those of its database.
            Assert.Equal("Ann's iPod", Ui.Get<Label>(info, "deviceName").Text);
            Assert.Equal("iPod Classic", Ui.Get<Label>(info, "deviceType").Text);
            Assert.Equal("8KA", Ui.Get<Label>(info, "deviceSerialNumber").Text);
            Assert.Equal("Tracks: 3", Ui.Get<Label>(info, "FileCount").Text);
            Assert.Equal("Playlists: 2", Ui.Get<Label>(info, "PlaylistCount").Text);
            // The capacity comes from the real volume that holds the temporary folder, so only the
            // end of the label is fixed.
            Assert.EndsWith("Available", Ui.Get<Label>(info, "deviceCapacity").Text);
            Assert.Equal("iPod found", Ui.Status(form));
            form.Close();
        }

        [Fact]
        public void DevicesConnectedAndRemovedWhileRunningAreListedAndTakenOff()
        {
            string drives = Ui.TempFolder();
            string iPod = Devices.IPod(drives, "A", 1);
            Form1 form = Ui.Start(drives, 1);
            DevicePanel panel = Ui.Get<DevicePanel>(form, "devicePanel1");

            // The iPhone is built in a separate folder and moved in whole, so the drives folder
            // never holds it half-written, without its database.
            string staging = Ui.TempFolder();
            Devices.IPhone(staging, "B", 1);
            Directory.Move(Path.Combine(staging, "B"), Path.Combine(drives, "B"));
            Ui.Pump(() => panel.Count == 2);
            Assert.Equal("Connected: IPHB", Ui.Status(form));

            Directory.Delete(Path.Combine(drives, "B"), true);
            Ui.Pump(() => panel.Count == 1);
            Assert.Equal("iPhone Disconnected: IPHB", Ui.Status(form));

            Directory.Delete(iPod, true);
            Ui.Pump(() => panel.Count == 0);
            // The iPod's message names its drive folder, whereas the iPhone's message above names
            // IPHB, so each one is matched exactly.
            Assert.Equal("iPod disconnected: " + iPod, Ui.Status(form));
            form.Close();
        }
    }
}
