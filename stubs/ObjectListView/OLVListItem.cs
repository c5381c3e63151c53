// Stand-in for BrightIdeasSoftware.OLVListItem, OLVListSubItem and FormatCellEventArgs
// (ObjectListView library): a list row that remembers its model object, and its cells.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class OLVListItem : ListViewItem
    {
        public OLVListItem(object rowObject)
        {
            RowObject = rowObject;
            UseItemStyleForSubItems = false;
        }

        /// <summary>The model object this row shows.</summary>
        public object RowObject { get; private set; }
    }

    public class OLVListSubItem : ListViewItem.ListViewSubItem
    {
        private readonly List<IDecoration> decorations = new List<IDecoration>();

        /// <summary>Images drawn over the cell after its content.</summary>
        public IList<IDecoration> Decorations
        {
            get { return decorations; }
        }

        /// <summary>The cell's image: a SmallImageList key or index (-1 for none), or an Image.</summary>
        public object ImageSelector { get; set; }
    }

    /// <summary>Raised for each cell as its row is built, when UseCellFormatEvents is true.</summary>
    public class FormatCellEventArgs : EventArgs
    {
        public int ColumnIndex { get; internal set; }
        public object Model { get; internal set; }
        public OLVListSubItem SubItem { get; internal set; }
    }
}
