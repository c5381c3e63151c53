using System.ComponentModel;

namespace Singletons
{
    /// <summary>
    /// Whether the background work was cancelled.
    /// </summary>
    internal static class WorkCancelled
    {
        internal static bool Invoke(RunWorkerCompletedEventArgs e)
        {
            return e.Cancelled;
        }
    }
}
