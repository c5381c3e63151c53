using System.Windows.Forms;

namespace Singletons
{
    /// <summary>
    /// Shows or hides a menu item.
    /// </summary>
    internal static class InstanceHolder0402
    {
        internal static void Invoke(ToolStripItem item, bool visible)
        {
            item.Visible = visible;
        }
    }
}
