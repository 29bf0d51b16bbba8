using System;
using System.Windows.Forms;

namespace gizmorip4
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }

        /// <summary>
        /// Opens a folder or web page as the desktop does: the shell on Windows, xdg-open on Unix.
        /// </summary>
        public static void Open(string target)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                System.Diagnostics.Process.Start("xdg-open", "\"" + target + "\"");
            }
            else
            {
                System.Diagnostics.Process.Start(target);
            }
        }
    }
}
