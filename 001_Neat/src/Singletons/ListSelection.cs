using System.Collections;
using BrightIdeasSoftware;

namespace Singletons
{
    /// <summary>
    /// The list's selected objects.
    /// </summary>
    internal static class ListSelection
    {
        internal static IList Invoke(ObjectListView listView)
        {
            return listView.SelectedObjects;
        }
    }
}
