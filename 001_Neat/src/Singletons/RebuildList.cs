using BrightIdeasSoftware;

namespace Singletons
{
    /// <summary>
    /// Rebuilds the list's rows.
    /// </summary>
    internal static class RebuildList
    {
        internal static void Invoke(ObjectListView listView)
        {
            listView.BuildList();
        }
    }
}
