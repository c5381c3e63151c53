using System;
using System.Drawing;
using System.Windows.Forms;
using Singletons;

namespace Neat
{
    /// <summary>
    /// The offer shown once when the main window closes (UserPreferences.OTOShown records it).
    /// Taking the offer opens the buy page and keeps Neat open; otherwise Neat closes.
    /// </summary>
    public class OneTimeOffer : Form
    {
        private bool closeNeat = true;

        public OneTimeOffer()
        {
            PictureBox offerPictureBox = new PictureBox();
            offerPictureBox.Image = ImageResources.oto;
            offerPictureBox.Location = new Point(12, 12);
            offerPictureBox.Size = new Size(400, 240);
            offerPictureBox.SizeMode = PictureBoxSizeMode.Zoom;

            Button buyButton = new Button();
            buyButton.Text = "Buy now";
            buyButton.Location = new Point(226, 264);
            buyButton.Size = new Size(90, 25);
            buyButton.Click += new EventHandler(OnBuyClicked);

            Button closeButton = new Button();
            closeButton.Text = "Close Neat";
            closeButton.Location = new Point(322, 264);
            closeButton.Size = new Size(90, 25);
            closeButton.DialogResult = DialogResult.OK;

            Text = Properties.Resources.ApplicationName;
            ClientSize = new Size(424, 301);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = closeButton;
            Controls.Add(offerPictureBox);
            Controls.Add(buyButton);
            Controls.Add(closeButton);
        }

        /// <summary>
        /// False when the user took the offer, so the main window stays open.
        /// </summary>
        public bool CloseNeat
        {
            get { return closeNeat; }
        }

        private void OnBuyClicked(object sender, EventArgs e)
        {
            closeNeat = false;
            FormMain.AsyncOpenURL(StringTable.ReadString(10896), Owner);
            DialogResult = DialogResult.Cancel;
        }
    }
}
