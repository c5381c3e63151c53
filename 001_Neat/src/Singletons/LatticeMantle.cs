using System.ComponentModel;

namespace Singletons
{
    /// <summary>
    /// Sets whether the worker can be cancelled.
    /// </summary>
    internal static class LatticeMantle
    {
        internal static void Invoke(BackgroundWorker worker, bool supportsCancellation)
        {
            worker.WorkerSupportsCancellation = supportsCancellation;
        }
    }
}
