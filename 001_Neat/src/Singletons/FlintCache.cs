using Neat;

namespace Singletons
{
    /// <summary>
    /// Shows the main window in the state its licence now gives.
    /// </summary>
    internal static class FlintCache
    {
        internal static void Invoke(FormMain form)
        {
            form.ReloadLicense();
        }
    }
}
