using System.Windows.Forms;

namespace Neat
{
    /// <summary>
    /// Measures of a list view.
    /// </summary>
    public static class LVHelper
    {
        /// <summary>
        /// The width of the list's vertical scroll bar while it shows one, otherwise 0; the scroll
        /// bar is what the client area lacks beyond the borders.
        /// </summary>
        public static int VerticalScrollBarWidth(ListView listView)
        {
            int outside = listView.Width - listView.ClientSize.Width;
            return outside >= SystemInformation.VerticalScrollBarWidth ? SystemInformation.VerticalScrollBarWidth : 0;
        }
    }
}
