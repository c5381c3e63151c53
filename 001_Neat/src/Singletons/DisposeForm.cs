using System.Windows.Forms;

namespace Singletons
{
    /// <summary>
    /// Disposes the window when disposing is asked for.
    /// </summary>
    internal static class DisposeForm
    {
        internal static void DisposeBase(Form owner, bool disposing)
        {
            if (disposing)
                owner.Dispose();
        }
    }
}
