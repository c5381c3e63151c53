using System;
using System.Windows.Forms;

namespace Neat
{
    static class Program
    {
        /// <summary>
        /// Shows the splash screen until its start-up work ends, then opens the main window with the
        /// licence the splash read.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            SplashScreenForm splash = new SplashScreenForm();
            splash.ShowSplashScreen();
            while (splash.SSStatus == SplashScreenStatus.NotFinished)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            splash.CloseSplashScreen();

            if (splash.SSStatus == SplashScreenStatus.Finished_OpenMainForm)
                Application.Run(new FormMain(splash.m_license, splash.isFullVersion));
        }
    }
}
