using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Neat
{
    /// <summary>
    /// Opens a web address in the user's browser; FinallyOpenURL runs on its own thread.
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
                // No browser could be started; the window that asked goes on as before.
            }
        }
    }
}
