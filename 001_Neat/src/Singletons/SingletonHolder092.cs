using BrightIdeasSoftware;

namespace Singletons
{
    /// <summary>
    /// Rebuilds the list's rows.
    /// </summary>
    internal static class SingletonHolder092
    {
        internal static void Invoke(ObjectListView listView)
        {
            listView.BuildList();
        }
    }
}
