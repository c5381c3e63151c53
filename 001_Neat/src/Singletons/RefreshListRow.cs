using BrightIdeasSoftware;

namespace Singletons
{
    /// <summary>
    /// Redraws the object's row.
    /// </summary>
    internal static class RefreshListRow
    {
        internal static void Invoke(ObjectListView listView, object model)
        {
            listView.RefreshObject(model);
        }
    }
}
