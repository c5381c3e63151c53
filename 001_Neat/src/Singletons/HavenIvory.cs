using Neat;

namespace Singletons
{
    /// <summary>
    /// How many albums got artwork in the full version.
    /// </summary>
    internal static class HavenIvory
    {
        internal static int Invoke(UsageStatistics statistics)
        {
            return statistics.ArtworksUpdated;
        }
    }
}
