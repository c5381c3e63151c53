/*
 * Shows a small dialog with a status line, a percent label and a progress bar while the newer
 * installer is saved to the temp folder. StartDownload takes the installer address from the
 * version info the splash's updater last read and starts an asynchronous WebClient download. It
 * forwards each progress event and the final outcome to the splash with BeginInvoke, so the splash
 * handles them on its own thread.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace Neat
{
    /// <summary>
    /// Downloads the installer of the newer version, showing its progress; the splash is told of
    /// the progress and of the end through its delegates and starts the installer itself.
    /// </summary>
    public class FormDownload : Form
    {
        private readonly SplashScreenForm splash;
        private WebClient client;
        private Label labelStatus;
        private Label labelPercent;
        private ProgressBar progressBar;

        public FormDownload(SplashScreenForm splash)
        {
            this.splash = splash;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelStatus = new System.Windows.Forms.Label();
            this.labelPercent = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // labelStatus
            // 
            this.labelStatus.Location = new System.Drawing.Point(12, 9);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(300, 18);
            this.labelStatus.TabIndex = 0;
            this.labelStatus.Text = Constants.PLEASE_WAIT;
            // 
            // labelPercent
            // 
            this.labelPercent.Location = new System.Drawing.Point(318, 9);
            this.labelPercent.Name = "labelPercent";
            this.labelPercent.Size = new System.Drawing.Size(54, 18);
            this.labelPercent.TabIndex = 1;
            this.labelPercent.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 32);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(360, 18);
            this.progressBar.TabIndex = 2;
            // 
            // FormDownload
            // 
            this.ClientSize = new System.Drawing.Size(384, 62);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.labelPercent);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDownload";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Neat";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Saves the installer named in the splash's last version file to the temp folder.
        /// </summary>
        public void StartDownload(SplashScreenForm splash)
        {
            DownloadInstallerInfo result = new DownloadInstallerInfo();
            try
            {
                DownloadedVersionInfo info = splash.updater.VersionInfo;
                Uri url = new Uri(info.installerUrl);
                // The file name comes from installerfilename with any folder part stripped, or
                // else from the URL path; for example, a URL ending in /files/setup.exe saves
                // setup.exe.
                string name = String.IsNullOrEmpty(info.installerfilename) ? Path.GetFileName(url.LocalPath) : Path.GetFileName(info.installerfilename);
                result.path = Path.Combine(Path.GetTempPath(), name);

                client = new WebClient();
                client.Headers[HttpRequestHeader.UserAgent] = Engine.USERAGENT;
                client.DownloadProgressChanged += delegate(object sender, DownloadProgressChangedEventArgs e)
                {
                    // The byte counts are longs cast to int. TotalBytesToReceive is -1 when the
                    // server sends no length, and SetProgressBar returns early for that.
                    splash.BeginInvoke(new DelegateDownloadProgress(splash.OnDownloadProgress),
                        (double)e.ProgressPercentage, (int)e.BytesReceived, (int)e.TotalBytesToReceive);
                };
                client.DownloadFileCompleted += delegate(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
                {
                    // A cancelled download is reported as an error like a failed one; the result's
                    // path was set before the download began.
                    result.error = e.Error != null || e.Cancelled;
                    splash.BeginInvoke(new DelegateDownloadInstallerFinished(splash.OnDownloadInstallerinished), result);
                };
                client.DownloadFileAsync(url, result.path);
            }
            catch (Exception)
            {
                // A failure before the download starts, such as missing version info or a bad URL,
                // goes through the same finished delegate.
                result.error = true;
                splash.BeginInvoke(new DelegateDownloadInstallerFinished(splash.OnDownloadInstallerinished), result);
            }
        }

        public void ShowMessege(string str, string caption, MessageBoxButtons MBB, MessageBoxIcon MBI)
        {
            MessageBox.Show(this, str, caption, MBB, MBI);
        }

        /// <summary>
        /// Shows the download as complete.
        /// </summary>
        public void ShowConfirmation()
        {
            progressBar.Value = progressBar.Maximum;
            UpdateProgress(100);
            UpdateStatusText(Constants.SUCCEFULLY_DOWNLOADED_NEW_VERSION);
        }

        public void UpdateStatusText(string text)
        {
            labelStatus.Text = text;
        }

        public void UpdateProgress(int pct)
        {
            labelPercent.Text = pct + "%";
        }

        public void SetProgressBar(int pos, int len)
        {
            if (len <= 0) return;
            progressBar.Maximum = len;
            // Value is kept within the new Maximum, because ProgressBar throws when Value is above
            // it.
            progressBar.Value = Math.Min(pos, len);
        }

        protected override void Dispose(bool disposing)
        {
            // The client exists only after StartDownload has run.
            if (disposing && client != null)
                client.Dispose();
            base.Dispose(disposing);
        }
    }
}
