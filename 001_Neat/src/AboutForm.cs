/*
 * Builds a fixed-size about dialog in code: one label with the application name, its version, a
 * blank line and the licence status text passed in, plus an OK button.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Neat
{
    /// <summary>
    /// The about box: program name, version and the licence status it is given.
    /// </summary>
    public class AboutForm : Form
    {
        public AboutForm(string licenseStatus)
        {
            Label label = new Label();
            label.Location = new Point(12, 12);
            label.Size = new Size(360, 90);
            label.Text = Properties.Resources.ApplicationName + " " + Application.ProductVersion + "\r\n\r\n" + licenseStatus;

            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.Location = new Point(297, 110);
            // Setting DialogResult lets the button close the dialog when it is shown with
            // ShowDialog, and AcceptButton lets Enter press it.
            okButton.DialogResult = DialogResult.OK;

            Text = "About " + Properties.Resources.ApplicationName;
            ClientSize = new Size(384, 145);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = okButton;
            Controls.Add(label);
            Controls.Add(okButton);
        }
    }
}
