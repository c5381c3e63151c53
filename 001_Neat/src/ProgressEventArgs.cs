using System;
using System.Drawing;

namespace Neat
{
    /// <summary>
    /// Progress of a background job: how far it is, and what the last step gave.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        /// <summary>
        /// 0 when the job starts, up to 100.
        /// </summary>
        public int Percentage;

        /// <summary>
        /// The picture of the last item (a song's artwork thumbnail), or null.
        /// </summary>
        public Image img;

        /// <summary>
        /// The key of the last item (a song's persistent id).
        /// </summary>
        public string Message;

        public bool IsCancelled;

        public ProgressEventArgs(int percentage, Image img, string message)
        {
            this.Percentage = percentage;
            this.img = img;
            this.Message = message;
        }
    }
}
