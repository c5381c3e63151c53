using Neat;

namespace Singletons
{
    /// <summary>
    /// The licence's id: its registration code.
    /// </summary>
    internal static class SingletonHolder060
    {
        internal static int Invoke(ClientLicense license)
        {
            return license.RegCode;
        }
    }
}
