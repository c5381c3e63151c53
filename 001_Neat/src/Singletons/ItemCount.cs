using System.Collections;

namespace Singletons
{
    /// <summary>
    /// How many items the list holds.
    /// </summary>
    internal static class ItemCount
    {
        internal static int Invoke(ICollection list)
        {
            return list.Count;
        }
    }
}
