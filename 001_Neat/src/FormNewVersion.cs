/*
 * Shows the offered version's title, date, description and home link in a fixed dialog; Download
 * sets a flag on the splash form, and each button closes the dialog through its DialogResult.
 */
using System;
using System.Windows.Forms;

namespace Neat
{
    /// <summary>
    /// Offers the newer version; Download tells the splash to go on with the download.
    /// </summary>
    public class FormNewVersion : Form
    {
        private readonly SplashScreenForm splash;
        private Label labelTitle;
        private TextBox textDescription;
        private Button buttonDownload;
        private Button buttonCancel;

        public FormNewVersion(SplashScreenForm splash, DownloadedVersionInfo versionInfo)
        {
            this.splash = splash;
            // Creates the label and text box, so it must run before their texts are set below.
            InitializeComponent();

            labelTitle.Text = String.Format("{0}: {1} ({2})", Constants.NEW_VERSION_AVALIABLE, versionInfo.latestVersion, versionInfo.versionDate);
            textDescription.Text = versionInfo.description + Environment.NewLine + versionInfo.homeUrl;
        }

        private void InitializeComponent()
        {
            this.labelTitle = new System.Windows.Forms.Label();
            this.textDescription = new System.Windows.Forms.TextBox();
            this.buttonDownload = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Location = new System.Drawing.Point(12, 9);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(360, 20);
            this.labelTitle.TabIndex = 0;
            // 
            // textDescription
            // 
            this.textDescription.Location = new System.Drawing.Point(12, 32);
            this.textDescription.Multiline = true;
            this.textDescription.Name = "textDescription";
            this.textDescription.ReadOnly = true;
            this.textDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textDescription.Size = new System.Drawing.Size(360, 110);
            this.textDescription.TabIndex = 1;
            // 
            // buttonDownload
            // 
            this.buttonDownload.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonDownload.Location = new System.Drawing.Point(216, 152);
            this.buttonDownload.Name = "buttonDownload";
            this.buttonDownload.Size = new System.Drawing.Size(75, 23);
            this.buttonDownload.TabIndex = 3;
            this.buttonDownload.Text = "Download";
            this.buttonDownload.Click += new System.EventHandler(this.buttonDownload_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(297, 152);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            // 
            // FormNewVersion
            // 
            this.AcceptButton = this.buttonDownload;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(384, 187);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.textDescription);
            this.Controls.Add(this.buttonDownload);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNewVersion";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Neat";
            this.ResumeLayout(false);
        }

        private void buttonDownload_Click(object sender, EventArgs e)
        {
            // The choice is recorded on the splash form; the button's DialogResult of OK then
            // closes the dialog.
            splash.frmNewVersionReturn_continueDownload = true;
        }
    }
}
