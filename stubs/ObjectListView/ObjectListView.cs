// Stand-in for BrightIdeasSoftware.ObjectListView (ObjectListView library): a Details ListView
// whose rows are built from model objects through its OLVColumns. It filters (ModelFilter),
// sorts on a header click, selects by model, raises FormatCell per cell as a row is built, and
// owner-draws each cell: its image, its text (through DefaultRenderer when set), then its
// decorations. EmptyListMsg shows when no row is shown.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class ObjectListView : ListView
    {
        internal const TextFormatFlags CellTextFlags = TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine |
            TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding;

        private readonly List<OLVColumn> allColumns = new List<OLVColumn>();
        private readonly Dictionary<object, OLVListItem> itemsByModel = new Dictionary<object, OLVListItem>();
        private readonly Label emptyLabel = new Label();
        private ArrayList objects = new ArrayList();
        private IModelFilter modelFilter;
        private bool useFiltering;
        private IRenderer defaultRenderer;
        private OLVColumn sortColumn;
        private SortOrder sortOrder = SortOrder.None;

        public ObjectListView()
        {
            View = View.Details;
            FullRowSelect = true;
            HideSelection = false;
            OwnerDraw = true;
            emptyLabel.AutoSize = true;
            emptyLabel.ForeColor = SystemColors.GrayText;
            emptyLabel.Visible = false;
            emptyLabel.Location = new Point(6, 30);
            // Mono draws the rows on an inner control that covers any child of the list; the
            // message goes on that control where there is one.
            FieldInfo rowArea = typeof(ListView).GetField("item_control", BindingFlags.NonPublic | BindingFlags.Instance);
            Control host = rowArea == null ? null : rowArea.GetValue(this) as Control;
            (host ?? this).Controls.Add(emptyLabel);
        }

        /// <summary>Raised for each cell of a row being built or refreshed, when UseCellFormatEvents is true.</summary>
        public event EventHandler<FormatCellEventArgs> FormatCell;

        #region Columns

        /// <summary>Every column, shown or not; filled from Columns if nothing was added to it.</summary>
        public List<OLVColumn> AllColumns
        {
            get
            {
                if (allColumns.Count == 0)
                    foreach (ColumnHeader column in Columns)
                        if (column is OLVColumn)
                            allColumns.Add((OLVColumn)column);
                return allColumns;
            }
        }

        /// <summary>Puts the visible columns of AllColumns into the list, then rebuilds the rows.</summary>
        public void RebuildColumns()
        {
            List<OLVColumn> visible = AllColumns.FindAll(c => c.IsVisible);
            bool same = visible.Count == Columns.Count;
            for (int i = 0; same && i < visible.Count; i++)
                same = Columns[i] == visible[i];
            if (!same)
            {
                BeginUpdate();
                Columns.Clear();
                Columns.AddRange(visible.ToArray());
                EndUpdate();
            }
            BuildList();
        }

        /// <summary>Column widths, order and visibility.</summary>
        public byte[] SaveState()
        {
            MemoryStream stream = new MemoryStream();
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                writer.Write(AllColumns.Count);
                foreach (OLVColumn column in AllColumns)
                {
                    writer.Write(column.IsVisible);
                    writer.Write(column.Width);
                    writer.Write(column.ListView == this ? column.DisplayIndex : -1);
                }
            }
            return stream.ToArray();
        }

        /// <summary>Applies a SaveState result; false (and nothing changed) if it does not fit these columns.</summary>
        public bool RestoreState(byte[] state)
        {
            int count = AllColumns.Count;
            bool[] visible = new bool[count];
            int[] widths = new int[count];
            SortedList<int, OLVColumn> order = new SortedList<int, OLVColumn>();
            try
            {
                using (BinaryReader reader = new BinaryReader(new MemoryStream(state)))
                {
                    if (reader.ReadInt32() != count)
                        return false;
                    for (int i = 0; i < count; i++)
                    {
                        visible[i] = reader.ReadBoolean();
                        widths[i] = reader.ReadInt32();
                        int displayIndex = reader.ReadInt32();
                        if (visible[i] && displayIndex >= 0 && !order.ContainsKey(displayIndex))
                            order.Add(displayIndex, AllColumns[i]);
                    }
                }
            }
            catch (EndOfStreamException)
            {
                return false;
            }
            for (int i = 0; i < count; i++)
            {
                AllColumns[i].IsVisible = visible[i];
                AllColumns[i].Width = widths[i];
            }
            RebuildColumns();
            int next = 0;
            foreach (OLVColumn column in order.Values)
                column.DisplayIndex = next++;
            return true;
        }

        #endregion

        #region Objects and rows

        /// <summary>All models given to the list, filtered or not.</summary>
        public IEnumerable Objects
        {
            get { return objects; }
            set { SetObjects(value); }
        }

        public void SetObjects(IEnumerable collection)
        {
            objects = new ArrayList();
            if (collection != null)
                foreach (object model in collection)
                    objects.Add(model);
            BuildList();
        }

        public void ClearObjects()
        {
            SetObjects(null);
        }

        /// <summary>Makes the rows again from the models: filtered, sorted, selection kept.</summary>
        public void BuildList()
        {
            IList selection = SelectedObjects;
            List<object> shown = new List<object>();
            foreach (object model in objects)
                if (!useFiltering || modelFilter == null || modelFilter.Filter(model))
                    shown.Add(model);
            if (sortColumn != null && sortOrder != SortOrder.None)
                shown.Sort((x, y) => (sortOrder == SortOrder.Descending ? -1 : 1) * CompareValues(sortColumn.GetValue(x), sortColumn.GetValue(y)));

            BeginUpdate();
            Items.Clear();
            itemsByModel.Clear();
            OLVListItem[] rows = new OLVListItem[shown.Count];
            for (int i = 0; i < rows.Length; i++)
            {
                rows[i] = new OLVListItem(shown[i]);
                FillItem(rows[i]);
                itemsByModel[shown[i]] = rows[i];
            }
            Items.AddRange(rows);
            SelectedObjects = selection;
            EndUpdate();
            ShowEmptyListMsg();
        }

        private void ShowEmptyListMsg()
        {
            emptyLabel.Visible = Items.Count == 0 && !string.IsNullOrEmpty(emptyLabel.Text);
            if (emptyLabel.Visible)
                emptyLabel.BringToFront();
        }

        /// <summary>Reads the row's cells from its model again.</summary>
        public void RefreshObject(object model)
        {
            OLVListItem item;
            if (model != null && itemsByModel.TryGetValue(model, out item))
            {
                FillItem(item);
                Invalidate(item.Bounds);
            }
        }

        public void RefreshObjects(IList models)
        {
            foreach (object model in models)
                RefreshObject(model);
        }

        /// <summary>Redraws one cell, or its whole row when wholeRow is true.</summary>
        public void RefreshSubItem(int rowIndex, int columnIndex, OLVListSubItem subItem, bool wholeRow)
        {
            if (rowIndex >= 0 && rowIndex < Items.Count)
                Invalidate(wholeRow ? Items[rowIndex].Bounds : subItem.Bounds);
        }

        /// <summary>Display index of the model's row, or -1.</summary>
        public int IndexOf(object model)
        {
            OLVListItem item;
            return model != null && itemsByModel.TryGetValue(model, out item) ? item.Index : -1;
        }

        public void EnsureModelVisible(object model)
        {
            int index = IndexOf(model);
            if (index >= 0)
                EnsureVisible(index);
        }

        /// <summary>Rows shown.</summary>
        public int GetItemCount()
        {
            return Items.Count;
        }

        /// <summary>The row at a display index, or null past either end.</summary>
        public OLVListItem GetItem(int index)
        {
            return index >= 0 && index < Items.Count ? (OLVListItem)Items[index] : null;
        }

        public int TopItemIndex
        {
            get { return Items.Count == 0 || TopItem == null ? -1 : TopItem.Index; }
        }

        /// <summary>Cells are not edited in place in this list.</summary>
        public bool IsCellEditing
        {
            get { return false; }
        }

        public bool UseCellFormatEvents { get; set; }

        private void FillItem(OLVListItem item)
        {
            object model = item.RowObject;
            while (item.SubItems.Count > 1)
                item.SubItems.RemoveAt(item.SubItems.Count - 1);
            for (int i = 0; i < Columns.Count; i++)
            {
                OLVListSubItem cell = new OLVListSubItem();
                OLVColumn column = Columns[i] as OLVColumn;
                if (column != null)
                {
                    cell.Text = column.GetStringValue(model);
                    try
                    {
                        cell.ImageSelector = column.GetImage(model);
                    }
                    catch (Exception)
                    {
                        // An image getter that fails leaves the cell without an image.
                    }
                }
                if (i == 0)
                    item.SubItems[0] = cell;
                else
                    item.SubItems.Add(cell);
            }
            if (UseCellFormatEvents && FormatCell != null)
                for (int i = 0; i < Columns.Count; i++)
                    FormatCell(this, new FormatCellEventArgs { ColumnIndex = i, Model = model, SubItem = (OLVListSubItem)item.SubItems[i] });
        }

        private static int CompareValues(object x, object y)
        {
            if (x == null || y == null)
                return (x == null ? 0 : 1) - (y == null ? 0 : 1);
            if (x is IComparable && x.GetType() == y.GetType())
                return ((IComparable)x).CompareTo(y);
            return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            OLVColumn column = Columns[e.Column] as OLVColumn;
            sortOrder = column == sortColumn && sortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            sortColumn = column;
            BuildList();
            base.OnColumnClick(e);
        }

        #endregion

        #region Selection

        /// <summary>Display index of the selected row when exactly one is selected, else -1.</summary>
        public int SelectedIndex
        {
            get { return SelectedIndices.Count == 1 ? SelectedIndices[0] : -1; }
        }

        /// <summary>The selected row when exactly one is selected, else null.</summary>
        public OLVListItem SelectedItem
        {
            get { return SelectedIndex < 0 ? null : (OLVListItem)Items[SelectedIndex]; }
        }

        /// <summary>The model of the only selected row, or null. Setting it selects that model's row alone.</summary>
        public object SelectedObject
        {
            get { return SelectedItem == null ? null : SelectedItem.RowObject; }
            set { SelectedObjects = value == null ? null : new ArrayList { value }; }
        }

        /// <summary>Models of the selected rows in display order. Setting it selects the rows of the given models.</summary>
        public IList SelectedObjects
        {
            get
            {
                ArrayList models = new ArrayList();
                foreach (int index in SelectedIndices)
                    models.Add(((OLVListItem)Items[index]).RowObject);
                return models;
            }
            set
            {
                DeselectAll();
                if (value == null)
                    return;
                OLVListItem item;
                foreach (object model in value)
                    if (model != null && itemsByModel.TryGetValue(model, out item))
                        item.Selected = true;
            }
        }

        public void DeselectAll()
        {
            SelectedIndices.Clear();
        }

        #endregion

        #region Filtering

        /// <summary>When false, ModelFilter is ignored.</summary>
        public bool UseFiltering
        {
            get { return useFiltering; }
            set
            {
                if (useFiltering == value)
                    return;
                useFiltering = value;
                BuildList();
            }
        }

        /// <summary>Shows only the models it accepts; setting one turns UseFiltering on. Null shows every model.</summary>
        public IModelFilter ModelFilter
        {
            get { return modelFilter; }
            set
            {
                modelFilter = value;
                if (value != null)
                    useFiltering = true;
                BuildList();
            }
        }

        /// <summary>Text shown in place of the rows when none is shown.</summary>
        public string EmptyListMsg
        {
            get { return emptyLabel.Text; }
            set
            {
                emptyLabel.Text = value;
                ShowEmptyListMsg();
            }
        }

        #endregion

        #region Drawing

        /// <summary>Draws the cell texts; null draws them plainly.</summary>
        public IRenderer DefaultRenderer
        {
            get { return defaultRenderer; }
            set
            {
                defaultRenderer = value;
                Invalidate();
            }
        }

        internal static void DrawCellText(Graphics g, Rectangle bounds, string text, Font font, Color foreColor)
        {
            TextRenderer.DrawText(g, text, font, bounds, foreColor, CellTextFlags);
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        // Mono's ListView loses its header when rows change while it is hidden (another tab shown);
        // laying it out again when it shows brings the header back.
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                BeginUpdate();
                EndUpdate();
            }
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            e.DrawDefault = View != View.Details;
            base.OnDrawItem(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            OLVListSubItem cell = e.SubItem as OLVListSubItem;
            if (cell == null)
            {
                e.DrawDefault = true;
                return;
            }
            Graphics g = e.Graphics;
            Rectangle bounds = e.Bounds;
            // The first cell's bounds can span the whole row; it is as wide as its column.
            if (e.ColumnIndex == 0)
                bounds.Width = e.Header.Width;
            bool selected = e.Item.Selected;
            using (Brush back = new SolidBrush(selected ? SystemColors.Highlight : BackColor))
                g.FillRectangle(back, bounds);

            Rectangle content = Rectangle.Inflate(bounds, -2, 0);
            ImageList images = SmallImageList;
            int index = images == null ? -1 : cell.ImageSelector is string ? images.Images.IndexOfKey((string)cell.ImageSelector)
                : cell.ImageSelector is int ? (int)cell.ImageSelector : -1;
            Image image = cell.ImageSelector as Image;
            if ((images != null && index >= 0 && index < images.Images.Count) || image != null)
            {
                Size size = images != null ? images.ImageSize : image.Size;
                Point at = new Point(content.X, content.Y + (content.Height - size.Height) / 2);
                if (image != null)
                    g.DrawImage(image, new Rectangle(at, size));
                else
                    images.Draw(g, at, index);
                content.X += size.Width + 3;
                content.Width -= size.Width + 3;
            }

            Color foreColor = selected ? SystemColors.HighlightText : cell.ForeColor;
            if (defaultRenderer != null)
                defaultRenderer.Render(g, content, cell.Text, cell.Font, foreColor);
            else
                DrawCellText(g, content, cell.Text, cell.Font, foreColor);
            foreach (IDecoration decoration in cell.Decorations)
                decoration.Draw(g, bounds);
            base.OnDrawSubItem(e);
        }

        #endregion
    }
}
