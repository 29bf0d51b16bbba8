using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using gizmorip4;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
    /// <summary>Drives the program's windows from a test: pumps messages, reaches private
    /// members as the designer wires them, and answers dialogs when they appear.</summary>
    static class Ui
    {
        public static void Pump(Func<bool> until, int timeoutMs = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!until())
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException("Timed out waiting");
                }
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static void Wait(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            Pump(() => DateTime.Now > end, ms + 5000);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>Calls a Form1 handler that takes (sender, EventArgs) or (sender, MouseEventArgs).</summary>
        public static void Click(object target, string handler)
        {
            MethodInfo m = target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
            object args = m.GetParameters()[1].ParameterType == typeof(MouseEventArgs)
                ? new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) : EventArgs.Empty;
            m.Invoke(target, new object[] { target, args });
        }

        /// <summary>Each time a window of type T is open, runs answer on it. The program shows
        /// every window on this thread, so the timer ticks in their modal loops.</summary>
        public static System.Windows.Forms.Timer Answer<T>(Action<T> answer) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            HashSet<Form> done = new HashSet<Form>();
            timer.Tick += (s, e) =>
            {
                foreach (T form in Application.OpenForms.OfType<T>().Where(f => f.Visible && !done.Contains(f)).ToList())
                {
                    done.Add(form);
                    answer(form);
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>Starts the program's main window on the given drives folder and waits for
        /// its device search to list the devices.</summary>
        public static Form1 Start(string drives, int devices)
        {
            Environment.SetEnvironmentVariable("IPOD_DRIVES", drives);
            Form1 form = new Form1();
            form.Show();
            DevicePanel panel = Get<DevicePanel>(form, "devicePanel1");
            Pump(() => panel.Count == devices && (devices == 0 || form._iPod != null));
            Wait(300);
            return form;
        }

        public static string Status(Form1 form)
        {
            return Get<Label>(form, "lblStatusMessage").Text;
        }

        public static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ripper-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
