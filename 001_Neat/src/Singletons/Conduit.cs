using System.Windows.Forms;

namespace Singletons
{
    /// <summary>
    /// Enables or disables a control.
    /// </summary>
    internal static class Conduit
    {
        internal static void Invoke(Control control, bool enabled)
        {
            control.Enabled = enabled;
        }
    }
}
