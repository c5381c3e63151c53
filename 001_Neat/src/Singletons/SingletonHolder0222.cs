using Neat;

namespace Singletons
{
    /// <summary>
    /// How many songs got metadata in the full version.
    /// </summary>
    internal static class SingletonHolder0222
    {
        internal static int Invoke(UsageStatistics statistics)
        {
            return statistics.SongsUpdated;
        }
    }
}
