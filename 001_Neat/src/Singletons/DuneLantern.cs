using System.Windows.Forms;

namespace Singletons
{
    /// <summary>
    /// Sets a control's text.
    /// </summary>
    internal static class DuneLantern
    {
        internal static void SetName(Control control, string text)
        {
            control.Text = text;
        }
    }
}
