using System.Windows.Forms;

namespace Singletons
{
    /// <summary>
    /// Enables or disables a control.
    /// </summary>
    internal static class SetControlEnabled
    {
        internal static void Invoke(Control control, bool enabled)
        {
            control.Enabled = enabled;
        }
    }
}
