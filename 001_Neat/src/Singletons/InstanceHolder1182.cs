using Neat;

namespace Singletons
{
    /// <summary>
    /// Drops the activation the licence server no longer knows; returns its registration code.
    /// </summary>
    internal static class InstanceHolder1182
    {
        internal static int Invoke(ClientLicense license)
        {
            return license.Deactivate();
        }
    }
}
