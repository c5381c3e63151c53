using System.Collections;
using BrightIdeasSoftware;

namespace Singletons
{
    /// <summary>
    /// Selects the objects in the list again.
    /// </summary>
    internal static class RestoreSelection
    {
        internal static void Invoke(ObjectListView listView, IList selection)
        {
            listView.SelectedObjects = selection;
        }
    }
}
