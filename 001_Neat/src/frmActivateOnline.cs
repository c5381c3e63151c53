/*
 * Takes a registration code, an email and a purchased-track count from the user, checks them, and
 * hands them to the ClientLicense passed to the constructor for online activation. The Load
 * handler fills in the code from the license when it holds a positive demo value. The Activate
 * button and the Enter key both run the same checks and activation. On success the main form
 * reloads its license and the dialog closes; on failure the license's response values are shown
 * and the dialog stays open.
 */
using System;
using Neat.Properties;


namespace Neat
{
    using System.Windows.Forms;


    public partial class frmActivateOnline : Form
    {
        /// <summary>
        /// Both references come from the caller: the license is changed and activated here, and the
        /// main form is told to reload only after a successful activation.
        /// </summary>
        private FormMain theMainDialog;
        private ClientLicense m_License;

        public frmActivateOnline(FormMain mainDialog, ClientLicense license)
        {
            theMainDialog = mainDialog;
            m_License = license;

            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            // Stays 0 unless TryParse succeeds, and is only passed to Activate after that.
            int regCode = 0;
            String email = PasswordTextBox.Text;
            bool bActivated = false;


            //
            // Check input values
            //
            if ("" == SerialNumberTextBox.Text)
            {
                MessageBox.Show(this, Resources.frmActivateOnline_No_Name,
                    Resources.ApplicationName, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                SerialNumberTextBox.Focus();
                return;
            }

            // Besides non-digit text, a ten-digit value above int.MaxValue, such as 9999999999,
            // also fails here even though it fits the box's MaxLength of 10.
            if (!int.TryParse(SerialNumberTextBox.Text, out regCode))
            {
                MessageBox.Show(this, Resources.frmActivateOnline_No_Digit,
                    Resources.ApplicationName, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                SerialNumberTextBox.Focus();
                return;
            }

            if (!int.TryParse(SerialNumberTextBox.Text, out regCode))
            {
                MessageBox.Show(this, Resources.frmActivateOnline_No_Digit,
                    Resources.ApplicationName, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                SerialNumberTextBox.Focus();
                return;
            }

            if ("" == PasswordTextBox.Text)
            {
                MessageBox.Show(this, Resources.frmActivateOnline_No_Email,
                    Resources.ApplicationName, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                PasswordTextBox.Focus();
                return;
            }

            // The count is copied onto the license as raw text with no check, before Activate is
            // called.
            m_License.TrackCountAntispam = CustomerNameTextBox.Text;

            // Activate runs synchronously on the UI thread, so DoEvents lets this label paint
            // first; without it the label would not appear until the call had returned.
            lblSep1.Visible = true;

            // Trigger GUI redraw
            Application.DoEvents();

            bActivated = m_License.Activate(regCode, email);

            lblSep1.Visible = false;

            if (bActivated)
            {
                MessageBox.Show(this, Resources.txtActivate_Success,
                    Resources.ApplicationName, MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                theMainDialog.ReloadLicense();

                Close();
            }
            else
            {
                // The dialog is not closed, so the user can change the input and try again.
                DialogResult result = MessageBox.Show(
                    this,
                    "No online registration possible." + Environment.NewLine + Environment.NewLine +
                    "Please try offline registration." + Environment.NewLine +
                    "Error details: " +
                    m_License.GetAllResponseValues(),
                    Resources.ApplicationName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
            }
        }

        private void ActivateOnline_Load(object sender, EventArgs e)
        {
            // For example, a DefaultedToDemo of 1234 puts "1234" in the code box and moves focus
            // to the email box.
            if (m_License.DefaultedToDemo > 0)
            {
                SerialNumberTextBox.Text = Convert.ToString(m_License.DefaultedToDemo);
                PasswordTextBox.Focus();
                return;
            }

            SerialNumberTextBox.Focus();
        }


        private void frmActivateOnline_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter ('\r') goes through the button handler, so keyboard and mouse activation share
            // the same validation.
            if ('\r' == e.KeyChar)
            {
                btnActivate_Click(sender, e);
            }
        }

        private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ('\r' == e.KeyChar)
            {
                btnActivate_Click(sender, e);
            }
        }
    }
}
