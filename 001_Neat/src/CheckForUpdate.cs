using System;
using System.ComponentModel;
using System.IO;
using Singletons;

namespace Neat
{
    /// <summary>
    /// The splash screen's update check: reads the version file in the background and hands the
    /// result to the splash on its own thread. Also keeps the stored update state that
    /// ChecktheUpdater reads and writes.
    /// </summary>
    public class CheckForUpdate : IDisposable
    {
        public static string xmlFileUrl = "http://www.vendor.example/neat/version.xml";

        private const string STATE_FILE = "UpdateState.dat";

        private readonly SplashScreenForm splash;
        private BackgroundWorker worker;

        /// <summary>
        /// The last version file read; FormDownload takes the installer from it.
        /// </summary>
        public DownloadedVersionInfo VersionInfo;

        public CheckForUpdate(SplashScreenForm splash)
        {
            this.splash = splash;
        }

        public void Start()
        {
            worker = new BackgroundWorker();
            worker.DoWork += delegate
            {
                VersionInfo = ChecktheUpdater.ReadVersionFile();
                splash.Invoke(new DelegateCheckForUpdateFinished(splash.OnCheckForUpdateFinished), VersionInfo);
            };
            worker.RunWorkerAsync();
        }

        public void Dispose()
        {
            if (worker != null)
                worker.Dispose();
        }

        private static string StatePath
        {
            get { return Path.Combine(ITunesSong.GetTheLicenseDataPath(), STATE_FILE); }
        }

        public static string getXXHtmlPageContent()
        {
            try
            {
                return File.Exists(StatePath) ? File.ReadAllText(StatePath) : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static void setXXHtmlPageContent(string state)
        {
            try
            {
                File.WriteAllText(StatePath, state);
            }
            catch (Exception)
            {
            }
        }
    }
}
