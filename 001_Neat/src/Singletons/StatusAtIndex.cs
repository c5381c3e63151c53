using System.Collections.Generic;
using Neat;

namespace Singletons
{
    /// <summary>
    /// The write status at the index.
    /// </summary>
    internal static class StatusAtIndex
    {
        internal static COMStatus Invoke(List<COMStatus> list, int index)
        {
            return list[index];
        }
    }
}
