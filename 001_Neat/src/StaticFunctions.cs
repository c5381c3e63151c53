/*
 * Small helpers for forms and iTunes: moving a label onto a picture box, forcing double buffering,
 * reporting network availability and ending iTunes processes.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Forms;

namespace Neat
{
    public static class StaticFunctions
    {
        /// <summary>
        /// Puts the label on the picture box, so its transparent background shows the picture.
        /// </summary>
        public static void SetLabelTransparency(Label label, PictureBox pictureBox)
        {
            // Taken before Parent changes: the label's position, mapped through screen coordinates
            // into the picture box's.
            Point pos = pictureBox.PointToClient(label.Parent.PointToScreen(label.Location));
            label.Parent = pictureBox;
            label.Location = pos;
            label.BackColor = Color.Transparent;
        }

        public static void EnableDoubleBuffering(Control control)
        {
            // DoubleBuffered is protected on Control, so it is set through reflection.
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(control, true, null);
        }

        public static string CheckInternetConnection()
        {
            try
            {
                return NetworkInterface.GetIsNetworkAvailable() ? Constants.INTERNET_CONNECTED : Constants.INTERNET_DISCONNECTED;
            }
            catch (Exception)
            {
                // Null when the check throws, a third answer besides the two constants.
                return null;
            }
        }

        /// <summary>
        /// Ends the running iTunes processes.
        /// </summary>
        public static void doKillIT()
        {
            foreach (Process p in Process.GetProcessesByName("iTunes"))
            {
                // A process that already ended or cannot be killed is skipped.
                try { p.Kill(); }
                catch (Exception) { }
            }
        }
    }
}
