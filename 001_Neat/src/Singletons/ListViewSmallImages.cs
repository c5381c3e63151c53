using System.Windows.Forms;

namespace Singletons
{
    /// <summary>
    /// The list view's small image list.
    /// </summary>
    internal static class ListViewSmallImages
    {
        internal static ImageList Invoke(ListView listView)
        {
            return listView.SmallImageList;
        }
    }
}
