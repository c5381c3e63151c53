using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Neat
{
    /// <summary>
    /// Opens a web address in the user's browser; FinallyOpenURL runs on its own thread and, when
    /// no browser opens, tells the user on ownerForm.
    /// </summary>
    public class OpenURL_Public
    {
        public Form ownerForm;
        public string strURL;

        public void FinallyOpenURL()
        {
            try
            {
                Process.Start(strURL);
            }
            catch (Exception)
            {
                // No browser could be started: the window that asked shows the address instead
                // (unless it has closed meanwhile).
                try
                {
                    ownerForm.BeginInvoke(new MethodInvoker(delegate
                    {
                        MessageBox.Show(ownerForm, "No web browser could be opened for " + strURL, Messages.BROWSE_MSG_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }));
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
