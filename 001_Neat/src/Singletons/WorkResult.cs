using System.ComponentModel;

namespace Singletons
{
    /// <summary>
    /// The result of the background work.
    /// </summary>
    internal static class WorkResult
    {
        internal static object Invoke(RunWorkerCompletedEventArgs e)
        {
            return e.Result;
        }
    }
}
