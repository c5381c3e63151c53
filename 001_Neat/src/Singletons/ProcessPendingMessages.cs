using System.Windows.Forms;

namespace Singletons
{
    /// <summary>
    /// Lets the window handle its waiting messages.
    /// </summary>
    internal static class ProcessPendingMessages
    {
        internal static void Invoke()
        {
            Application.DoEvents();
        }
    }
}
