using Neat;

namespace Singletons
{
    /// <summary>
    /// Whether a licence is stored for this program.
    /// </summary>
    internal static class SingletonHolder130
    {
        internal static bool Invoke(ClientLicense license)
        {
            return license.IsValid;
        }
    }
}
