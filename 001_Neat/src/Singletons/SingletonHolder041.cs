using System.Windows.Forms;

namespace Singletons
{
    /// <summary>
    /// Shows or hides a control.
    /// </summary>
    internal static class SingletonHolder041
    {
        internal static void Invoke(Control control, bool visible)
        {
            control.Visible = visible;
        }
    }
}
