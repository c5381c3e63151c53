using Neat;

namespace Singletons
{
    /// <summary>
    /// Whether the licence is activated and not expired.
    /// </summary>
    internal static class SingletonHolder0322
    {
        internal static bool Invoke(ClientLicense license)
        {
            return license.IsFullVersion;
        }
    }
}
