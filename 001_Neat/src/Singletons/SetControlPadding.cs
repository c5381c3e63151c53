using System.Windows.Forms;

namespace Singletons
{
    /// <summary>
    /// Sets a control's padding.
    /// </summary>
    internal static class SetControlPadding
    {
        internal static void Invoke(Control control, Padding padding)
        {
            control.Padding = padding;
        }
    }
}
