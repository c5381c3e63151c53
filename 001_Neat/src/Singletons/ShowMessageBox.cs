using System.Windows.Forms;

namespace Singletons
{
    /// <summary>
    /// Shows a message box over the window.
    /// </summary>
    internal static class ShowMessageBox
    {
        internal static DialogResult Invoke(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
