using System;

namespace Singletons
{
    /// <summary>
    /// The version as text.
    /// </summary>
    internal static class SingletonHolder0523
    {
        internal static string Invoke(Version version)
        {
            return version.ToString();
        }
    }
}
