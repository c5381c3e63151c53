using System.Windows.Forms;

namespace Singletons
{
    /// <summary>
    /// Shows a message box over the window.
    /// </summary>
    internal static class SingletonHolder1022
    {
        internal static DialogResult Invoke(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
