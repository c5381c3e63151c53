using System.ComponentModel;

namespace Singletons
{
    /// <summary>
    /// The result of the background work.
    /// </summary>
    internal static class NaveOriel
    {
        internal static object Invoke(RunWorkerCompletedEventArgs e)
        {
            return e.Result;
        }
    }
}
