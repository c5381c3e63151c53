using System;
using System.Windows.Forms;
using BrightIdeasSoftware;

namespace Neat
{
    /// <summary>
    /// Layout helpers of the main window.
    /// </summary>
    public static class Helpers
    {
        /// <summary>
        /// Gives the column the width of the text box that edits its field, but never more than
        /// the list shows beside its vertical scroll bar.
        /// </summary>
        public static void SetColumnWidth(ListView listView, TextBox textBox, OLVColumn column, int scrollBarWidth)
        {
            column.Width = Math.Max(0, Math.Min(textBox.Width, listView.ClientSize.Width - scrollBarWidth));
        }
    }
}
