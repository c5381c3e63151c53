/*
 * Runs the startup sequence behind a splash window: once loaded, it starts a one-shot timer whose
 * handler runs on a pool thread, checks for updates if the machine appears online, verifies the
 * license, then starts an ItunesOpener worker whose progress codes decide the outcome. The update
 * check blocks that handler until the checkForUpdates flag is cleared by OnCheckForUpdateFinished
 * or OnDownloadInstallerinished, which the CheckForUpdate instance and the download form call back
 * into. Every UI-touching method re-posts itself through BeginInvoke when called off the UI
 * thread. The result is published in SSStatus rather than by closing the form.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Timers;
using iTunesLib;

namespace Neat
{
    public partial class SplashScreenForm : Form
    {
        /// <summary>
        /// Outcome of the splash sequence: Finished_OpenMainForm is set only when the worker
        /// reports code 1; Finished_DontOpenMainForm is set by ExitNeat, the Exit button and
        /// license codes 0 and 3.
        /// </summary>
        public SplashScreenStatus SSStatus;
        public ClientLicense m_license;

        /// <summary>
        /// Set by CloseSplashScreen just before it calls Close.
        /// </summary>
        private bool WaitForCloseFormEvent = false;
        public bool isFullVersion = false;

        private System.Timers.Timer BeginTimer;
        private ItunesOpener Worker;
        /// <summary>
        /// Created in the constructor with this form passed in, so its results arrive through the
        /// public callback methods below.
        /// </summary>
        public readonly CheckForUpdate updater;
        /// <summary>
        /// True while the timer thread is blocked waiting for the update check or installer
        /// download to finish.
        /// </summary>
        private bool checkForUpdates = false;
        /// <summary>
        /// Read right after the new-version dialog closes to choose between downloading and
        /// exiting.
        /// </summary>
        public bool frmNewVersionReturn_continueDownload = false;
        private FormDownload frmDownload;

        /// <summary>
        /// Cleared by ShowMessege once the message box returns; the license branches spin on it.
        /// </summary>
        public bool WaitForMessage;

        private string licensekey = "LICENSE_KEY_PLACEHOLDER";

        public SplashScreenForm()
        {
            InitializeComponent();

            // Runs after InitializeComponent because both calls need the designer-created
            // controls.
            StaticFunctions.SetLabelTransparency(lblStatus, pictureBox1);
            StaticFunctions.EnableDoubleBuffering(progressBar1);
            updater = new CheckForUpdate(this);
        }

        #region Interface Methods

        public void ShowSplashScreen()
        {
            // Called from another thread, the call is queued to the UI thread and returns at once.
            if (this.InvokeRequired) this.BeginInvoke(new MethodInvoker(this.ShowSplashScreen));
            else
            {
                this.Show();
                try
                {
                    // Forces an immediate repaint so the splash is drawn before any blocking work;
                    // failures are ignored.
                    this.Refresh();
                }
                catch (Exception)
                {
                }
            }
        }

        public void CloseSplashScreen()
        {
            if (this.InvokeRequired) this.BeginInvoke(new MethodInvoker(this.CloseSplashScreen));
            else
            {
                // The flag is raised before Close so the close is treated as intended.
                WaitForCloseFormEvent = true;
                // The iTunes worker is disposed with the form; it is null if the timer has not
                // reached that step yet.
                if (Worker != null) Worker.Dispose();

                this.Close();
            }
        }

        public void UpdateLabelLicenseStatus(string Text)
        {
            // Shows the days-left label, which starts hidden, the first time a license status
            // arrives.
            if (this.InvokeRequired) this.BeginInvoke(new MethodInvoker(() => UpdateLabelLicenseStatus(Text)));
            else { lblDayLeft.Visible = true; lblDayLeft.Text = Text; }
        }

        public void UdpateStatusText(string Text)
        {
            if (this.InvokeRequired) this.BeginInvoke(new MethodInvoker(()=>UdpateStatusText(Text)));
            else lblStatus.Text = Text;
        }

        public void UpdateProgressBar(bool b)
        {
            if (this.InvokeRequired) this.BeginInvoke(new MethodInvoker(() => UpdateProgressBar(b)));
            else progressBar1.Visible = b;
        }

        public void UpdateButtons(bool b)
        {
            if (this.InvokeRequired) this.BeginInvoke(new MethodInvoker(() => UpdateButtons(b)));
            else
            {
                btn_OpenNEAT.Visible = b;
                btnExit.Visible = b;
            }
        }
        
        #endregion

        private void SplashScreenForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!WaitForCloseFormEvent)
                e.Cancel = true;
        }

        private void SplashScreenForm_Load(object sender, EventArgs e)
        {
            lblVersion.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            lblVersion.Visible = true;

            // Set timer to check licensing stuff.
            BeginTimer = new System.Timers.Timer();
            BeginTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);

            // Set the Interval
            BeginTimer.Interval = 500;
            // The 500 ms delay lets the form appear before license and update work starts on the
            // timer's pool thread.
            BeginTimer.Start();
        }
         
        private void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            // Stopped and disposed on the first tick so the sequence runs only once.
            BeginTimer.Stop();
            BeginTimer.Dispose();

            IgniteItunes ignite = new IgniteItunes();
            ignite.WorkerReportsProgress = false;
            ignite.DoWork += new DoWorkEventHandler(ignite.theWork);
            ignite.WorkerSupportsCancellation = false;
            // Started without waiting for it; it runs alongside the update check and license work.
            ignite.RunWorkerAsync();

            if (connectedToInternet())
            {
                this.BeginInvoke(new MethodInvoker(() => this.UdpateStatusText(Constants.CHECKING_FOR_UPDATE)));
                this.BeginInvoke(new MethodInvoker(() => this.UpdateProgressBar(true)));
                this.updater.Start();
                checkForUpdates = true;
                // Blocks this pool thread, not the UI thread, polling every 100 ms until a
                // callback clears checkForUpdates.
                while (checkForUpdates) { System.Threading.Thread.Sleep(100); }
            }

            this.BeginInvoke(new MethodInvoker(() => this.UdpateStatusText(Constants.VERIFYING_LICENSE)));
            this.BeginInvoke(new MethodInvoker(() => this.UpdateProgressBar(true)));

            // Runs here on the timer thread; only the resulting text is posted to the UI.
            string string_response_msg = VerifyLicense();
            this.BeginInvoke(new MethodInvoker(() => this.UpdateLabelLicenseStatus(string_response_msg)));
            this.BeginInvoke(new MethodInvoker(() => this.UpdateProgressBar(false)));

            this.BeginInvoke(new MethodInvoker(() => this.UdpateStatusText(Constants.STARTING_ITUNES)));
            this.BeginInvoke(new MethodInvoker(() => this.UpdateProgressBar(true)));

            Worker = new ItunesOpener();
            Worker.WorkerReportsProgress = true;
            Worker.DoWork += new DoWorkEventHandler(Worker.theWork);
            // Progress reports carry a status code, handled by ChangeBackgroundGui.
            Worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(Worker_progressChanged);
            Worker.WorkerSupportsCancellation = true;
            // Returns immediately; the rest of the flow is driven by the worker's progress events.
            Worker.RunWorkerAsync();
        }

        private bool connectedToInternet()
        {
            string status = StaticFunctions.CheckInternetConnection();
            // An empty or null status is treated as online, so the update check is still
            // attempted.
            if (string.IsNullOrEmpty(status)) return true;
            // The connected and new-version markers win over the disconnected marker; false comes
            // back only when the status contains the disconnected marker and neither of the
            // others, and any unrecognised text counts as online.
            if (status.Contains(Constants.INTERNET_CONNECTED) || status.Contains(Constants.NEW_VERSION_AVALIABLE)) return true;
            if (status.Contains(Constants.INTERNET_DISCONNECTED)) return false;
            return true;
        }

        /// <summary>
        /// Returns true only when the user chose to download a newer version; every false path
        /// clears checkForUpdates so the timer thread resumes.
        /// </summary>
        public bool OnCheckForUpdateFinished(DownloadedVersionInfo versionInfo)
        {
            this.BeginInvoke(new MethodInvoker(()=>this.UpdateProgressBar(false)));
            // An error, an empty installer URL or a missing version means no update, and startup
            // continues.
            if (versionInfo.error || versionInfo.installerUrl.Length == 0 || versionInfo.latestVersion == null)
            {
                checkForUpdates = false;
                return false;
            }

            // check version number
            Version appVersion = Assembly.GetExecutingAssembly().GetName().Version;
            if (appVersion.CompareTo(versionInfo.latestVersion) >= 0)
            {
                checkForUpdates = false;
                return false;
            }

            Console.WriteLine(Constants.NEW_VERSION_AVALIABLE);
            FormNewVersion frm = new FormNewVersion(this, versionInfo);
            // Modal; the splash is hidden only after it closes.
            DialogResult res = frm.ShowDialog(this);
            this.Visible = false;

            if (frmNewVersionReturn_continueDownload)
            {
                this.frmDownload = new FormDownload(this);
                this.frmDownload.StartDownload(this);
                this.frmDownload.Show();
                // checkForUpdates stays true here, so the timer thread keeps waiting for
                // OnDownloadInstallerinished.
                return true; // we're goin to open new version
            }
            else
            {
                // Declining the update ends startup without the main form.
                this.ExitNeat();
                checkForUpdates = false;
                return false; // we're not
            }
        }

        public void ExitNeat()
        {
            SSStatus = SplashScreenStatus.Finished_DontOpenMainForm;
        }

        /// <summary>
        /// On failure the splash is shown again and checkForUpdates is cleared so license
        /// verification continues; on success the installer is launched and startup ends without
        /// the main form.
        /// </summary>
        public void OnDownloadInstallerinished(DownloadInstallerInfo info)
        {
            if (info.error)
            {
                if (frmDownload != null)
                    frmDownload.ShowMessege(Constants.NEW_VERSION_DOWNLOAD_FAIL, Messages.BROWSE_MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (frmDownload != null)
                    frmDownload.Close();
                this.Visible = true;
                checkForUpdates = false;
                this.Show();
                // now continue with getting license status
                return;
            }
            else
            {
                if (frmDownload != null)
                    frmDownload.ShowConfirmation();

                if (frmDownload != null)
                    frmDownload.ShowMessege(Constants.SUCCEFULLY_DOWNLOADED_NEW_VERSION,
                        Messages.BROWSE_MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                if (frmDownload != null)
                    frmDownload.UpdateStatusText(Constants.UPDATING);

                // Called before launching the installer.
                StaticFunctions.doKillIT();
                // lets open installer
                try
                {
                    System.Diagnostics.Process process = System.Diagnostics.Process.Start(info.path);
                    if (frmDownload != null)
                        frmDownload.Close();

                    this.ExitNeat();
                    return;
                }
                catch (Exception)
                {
                    if (frmDownload != null)
                        frmDownload.ShowMessege(Constants.UNABLE_OPEN_INSTALLER, Messages.BROWSE_MSG_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // A download that cannot be started is deleted; a failed delete is ignored.
                    try { File.Delete(info.path); }
                    catch { }

                    if (frmDownload != null)
                        frmDownload.Close();

                    this.Visible = true;
                    checkForUpdates = false;
                    this.Show();
                    // now continue with getting license status

                    return;
                }
            }
        }

        /// <summary>
        /// The percentage is rounded to the nearest integer, e.g. 42.6 becomes 43; halves go to the
        /// even neighbour, so 42.5 becomes 42.
        /// </summary>
        public void OnDownloadProgress(double percentage, int pos, int contentlength)
        {
            if (frmDownload != null)
            {
                frmDownload.UpdateProgress((int)Math.Round(percentage));
                frmDownload.SetProgressBar(pos, contentlength);
            }
        }
        
        private string VerifyLicense()
        {
            m_license = IClientLicense.GetLicense(licensekey);

            // Full version requires both a valid license and the full-version flag; a valid trial
            // yields false.
            isFullVersion = m_license.IsValid && m_license.IsFullVersion;

            // The returned text is what appears in the days-left label.
            string string_response_msg = IClientLicense.getStatus(m_license, isFullVersion, false);

            return string_response_msg;
        }

        #region webrequest

        public string MakeWebRequest(string query)
        {
            // Technique 2 is the default: the system proxy with default credentials.
            return MakeWebRequest(query, 2);
        }

        public string MakeWebRequest(string query, int Technique)
        {
            HttpWebRequest request;
            HttpWebResponse response = null;

            try
            {
                // Technique 1 bypasses any proxy; the other branch uses the default proxy and also
                // sets the content type.
                if (Technique == 1)
                {
                    request = (HttpWebRequest)WebRequest.Create(query);
                    request.UserAgent = Engine.USERAGENT;
                    request.Proxy = null;
                    request.Timeout = 10000;
                    request.ReadWriteTimeout = 20000; // 20000 ms = 20 secs
                }
                else
                {
                    request = (HttpWebRequest)WebRequest.Create(query);
                    request.UserAgent = Engine.USERAGENT;
                    request.Proxy = WebProxy.GetDefaultProxy();
                    request.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    request.Timeout = 10000;
                    request.ReadWriteTimeout = 20000; // 20000 ms = 20 secs
                    request.ContentType = Constants.CONTENT_TYPE;
                }

                // Both timeouts are in milliseconds: 10 s to get a response and 20 s for each read
                // or write on the stream.
                using (response = (HttpWebResponse)request.GetResponse())
                {
                    string responseStr;
                    Stream newStream = response.GetResponseStream();
                    StreamReader sr = new StreamReader(newStream, System.Text.Encoding.UTF8);
                    // The body is decoded as UTF-8 and returned whole.
                    responseStr = sr.ReadToEnd();
                    response.Close();
                    sr.Dispose();
                    return responseStr;
                }
            }
            catch (System.Net.WebException)
            {
                // Network failures give null, while any other exception gives the string
                // "HTTP_ERROR", so callers can tell them apart.
                return null;
            }
            catch (System.Exception)
            {
                return "HTTP_ERROR";
            }
        }
        #endregion

        private void Worker_progressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // The progress percentage field carries a status code, not a percentage; the user
            // state is cast to a string, giving null if it is not one.
            ChangeBackgroundGui(e.ProgressPercentage, e.UserState as string);
        }

        /// <summary>
        /// Codes: 0 and 3 show a license message and end without the main form, 1 opens the main
        /// form, 2 shows Open and Exit for an expired trial, and any other value changes nothing.
        /// </summary>
        private void ChangeBackgroundGui(int last_letter, string last_complete_text)
        {
            if (this.InvokeRequired) this.BeginInvoke(new MethodInvoker(() => ChangeBackgroundGui(last_letter, last_complete_text)));
            else
            {
                if (last_letter == 0)
                {
                    this.UpdateProgressBar(false);
                    this.UpdateButtons(false);
                    this.UdpateStatusText(Constants.LAUNCH_NEAT_OR_EXIT);

                    WaitForMessage = true;
                    this.ShowMessege(Constants.PLUS_INVALID_LICENSING, Messages.BROWSE_MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // On the UI thread ShowMessege shows the box synchronously and clears the flag
                    // before returning, so this loop ends as soon as the user dismisses it.
                    while (WaitForMessage) { System.Threading.Thread.Sleep(500); }

                    SSStatus = SplashScreenStatus.Finished_DontOpenMainForm;
                    return;
                }

                if (last_letter == 1)
                {
                    this.UpdateProgressBar(true);
                    this.UpdateButtons(false);
                    this.UdpateStatusText(Constants.FULL_VERSION_VALIDATED);
                    SSStatus = SplashScreenStatus.Finished_OpenMainForm;
                    return;
                }

                if (last_letter == 2)
                {
                    this.UpdateProgressBar(false);
                    this.UdpateStatusText(Constants.TRIAL_EXPIRED);
                    // SSStatus is left unset here; the Open and Exit buttons decide what happens
                    // next.
                    this.UpdateButtons(true);
                    return;
                }

                if (last_letter == 3)
                {
                    this.UpdateProgressBar(false);
                    this.UpdateButtons(false);
                    this.UdpateStatusText(Constants.LAUNCH_NEAT_OR_EXIT);

                    WaitForMessage = true;
                    this.ShowMessege(Constants.WRONG_LICENSE, Messages.BROWSE_MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    while (WaitForMessage) { System.Threading.Thread.Sleep(500); }

                    SSStatus = SplashScreenStatus.Finished_DontOpenMainForm;
                }
            }
        }

        #region cross threaded message box and form close

        public void ShowMessege(string str, string caption, MessageBoxButtons MBB, MessageBoxIcon MBI)
        {
            // Off the UI thread the box is queued and this returns before the user answers;
            // WaitForMessage is cleared only after the box closes.
            if (this.InvokeRequired) { this.BeginInvoke(new MethodInvoker(() => ShowMessege(str, caption, MBB, MBI))); }
            else { DialogResult res = MessageBox.Show(this, str, caption, MBB, MBI); WaitForMessage = false; }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            SSStatus = SplashScreenStatus.Finished_DontOpenMainForm;
        }

        private void btn_OpenNEAT_Click(object sender, EventArgs e)
        {
            // Hides the buttons and shows the progress bar while iTunes is shut down.
            this.UpdateProgressBar(true);
            this.UpdateButtons(false);
            this.UdpateStatusText(Constants.PLEASE_WAIT);

            //Here we'll kill iTunes
            StaticFunctions.doKillIT();

            // Kills at most one process whose name matches "ITUNES" in any case, between two
            // doKillIT calls.
            Process[] localByName = Process.GetProcesses();
            foreach (Process p in localByName)
            {
                string str = p.ProcessName;
                str = str.ToUpper();
                if (str.CompareTo("ITUNES") == 0)
                { p.Kill(); break; }
            }

            StaticFunctions.doKillIT();
        }

        private void SplashScreenForm_FormClosed(object sender, FormClosingEventArgs e)
        {
            // Releases the update checker when the form closes.
            if (updater != null)
                updater.Dispose();
        }
        #endregion
    }
}
