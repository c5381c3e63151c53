// Stand-in for BrightIdeasSoftware.FastObjectListView (ObjectListView library). The real one is a
// virtual list for large collections; here it is the same list as ObjectListView.
namespace BrightIdeasSoftware
{
    public class FastObjectListView : ObjectListView
    {
    }
}
