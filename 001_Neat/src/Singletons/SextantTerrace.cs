using Neat;

namespace Singletons
{
    /// <summary>
    /// A new report to the licence server.
    /// </summary>
    internal static class SextantTerrace
    {
        internal static ContactSOLO Invoke()
        {
            return new ContactSOLO();
        }
    }
}
