using System.Collections.Generic;
using Neat;

namespace Singletons
{
    /// <summary>
    /// How many write statuses the list holds.
    /// </summary>
    internal static class Holder127
    {
        internal static int Invoke(List<COMStatus> list)
        {
            return list.Count;
        }
    }
}
