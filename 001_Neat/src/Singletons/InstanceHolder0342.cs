using Neat;

namespace Singletons
{
    /// <summary>
    /// Sets how many albums got artwork in the full version.
    /// </summary>
    internal static class InstanceHolder0342
    {
        internal static void Invoke(UsageStatistics statistics, int count)
        {
            statistics.ArtworksUpdated = count;
        }
    }
}
