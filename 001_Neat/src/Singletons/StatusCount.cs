using System.Collections.Generic;
using Neat;

namespace Singletons
{
    /// <summary>
    /// How many write statuses the list holds.
    /// </summary>
    internal static class StatusCount
    {
        internal static int Invoke(List<COMStatus> list)
        {
            return list.Count;
        }
    }
}
