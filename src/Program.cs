using System;
using System.Windows.Forms;

namespace RN171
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
            // FormMonitor is the startup form. Closing it ends the application.
            Application.Run(new FormMonitor());
        }
    }
}
