/*
 * Starts the application: sets the expected license version, calls Activate when CheckTraces
 * fails, shows the splash form modally, initializes paths, builds MainForm and opens a file passed
 * as the first argument.
 */
using System;
using System.Windows.Forms;
using App;

namespace App2
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            LicenseManager.ExpectedMinor = 1;
            LicenseManager.ExpectedMajor = 1;

            LicenseManager rh = new LicenseManager();
            if (!rh.CheckTraces())
            {
                rh.Activate();
            }

            SplashForm splash = new SplashForm();
            splash.ShowDialog();

            PathHelper.Initialize();

            MainForm frm = new MainForm();

            if (args.Length > 0)
            {
                frm.OpenFile(args[0]);
            }

            rh = new LicenseManager();
            // Validate runs only when IsExpired is true; if it also fails, no message loop has
            // started, so Main returns and the application ends.
            if (!rh.IsExpired() || rh.Validate())
            {
                Application.Run(frm);
            }
            else
            {
                Application.Exit();
            }
        }
    }
}
