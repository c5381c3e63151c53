// Stand-in for Manina.Windows.Forms.ImageListView, its item collection, renderers and colours
// (the ImageListView library): a scrollable grid of image thumbnails with captions; a click
// selects an item and raises ItemClick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Manina.Windows.Forms
{
    public class ImageListView : Control
    {
        private const int Gap = 6;
        private readonly ImageListViewItemCollection items;
        private readonly ToolTip itemTip = new ToolTip();
        private ImageListViewRenderer renderer = new ImageListViewRenderer();
        private Size thumbnailSize = new Size(96, 96);
        private ImageListViewItem selected;
        private ImageListViewItem hovered;
        private int scroll;
        private readonly VScrollBar scrollBar = new VScrollBar();

        public ImageListView()
        {
            items = new ImageListViewItemCollection(this);
            Colors = new ImageListViewColor();
            BackColor = SystemColors.Window;
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            scrollBar.Dock = DockStyle.Right;
            scrollBar.Visible = false;
            scrollBar.ValueChanged += (s, e) => { scroll = scrollBar.Value; Invalidate(); };
            Controls.Add(scrollBar);
        }

        /// <summary>Raised when an item is clicked, after it is selected.</summary>
        public event EventHandler<ItemClickEventArgs> ItemClick;

        public ImageListViewItemCollection Items
        {
            get { return items; }
        }

        public ImageListViewColor Colors { get; private set; }

        /// <summary>Largest size a thumbnail is drawn at.</summary>
        public Size ThumbnailSize
        {
            get { return thumbnailSize; }
            set
            {
                thumbnailSize = value;
                // In this stub every thumbnail is remade at once on the calling thread when the
                // size changes, whereas the ImageListView library rebuilds thumbnails through its
                // background cache.
                foreach (ImageListViewItem item in items)
                    item.MakeThumbnail(value);
                UpdateLayout();
            }
        }

        public void SetRenderer(ImageListViewRenderer renderer)
        {
            this.renderer = renderer;
            Invalidate();
        }

        private Size CellSize
        {
            get { return new Size(thumbnailSize.Width + 2 * Gap, thumbnailSize.Height + 2 * Gap + Font.Height + 4); }
        }

        private int Columns
        {
            get { return Math.Max(1, (ClientSize.Width - (scrollBar.Visible ? scrollBar.Width : 0)) / CellSize.Width); }
        }

        private Rectangle ItemBounds(int index)
        {
            Size cell = CellSize;
            return new Rectangle(index % Columns * cell.Width, index / Columns * cell.Height - scroll, cell.Width, cell.Height);
        }

        private ImageListViewItem ItemAt(Point p)
        {
            for (int i = 0; i < items.Count; i++)
                if (ItemBounds(i).Contains(p))
                    return items[i];
            return null;
        }

        internal void UpdateLayout()
        {
            int rows = (items.Count + Columns - 1) / Columns;
            int height = rows * CellSize.Height;
            scrollBar.Visible = height > ClientSize.Height;
            scrollBar.Maximum = Math.Max(0, height);
            scrollBar.LargeChange = Math.Max(1, ClientSize.Height);
            scrollBar.SmallChange = CellSize.Height / 2;
            scrollBar.Value = Math.Max(0, Math.Min(scrollBar.Value, height - ClientSize.Height));
            scroll = scrollBar.Visible ? scrollBar.Value : 0;
            if (selected != null && selected.Index < 0)
                selected = null;
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Brush back = new SolidBrush(BackColor))
                e.Graphics.FillRectangle(back, ClientRectangle);
            for (int i = 0; i < items.Count; i++)
            {
                Rectangle bounds = ItemBounds(i);
                if (bounds.IntersectsWith(e.ClipRectangle))
                    renderer.DrawItem(e.Graphics, this, items[i], bounds, items[i] == selected);
            }
            base.OnPaint(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            Focus();
            ImageListViewItem item = ItemAt(e.Location);
            // This stub keeps at most one selected item, and a click on empty space leaves none
            // selected; the ImageListView library supports selecting several items.
            selected = item;
            Invalidate();
            base.OnMouseClick(e);
            if (item != null && ItemClick != null)
                ItemClick(this, new ItemClickEventArgs(item));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            ImageListViewItem item = ItemAt(e.Location);
            if (item != hovered)
            {
                hovered = item;
                itemTip.SetToolTip(this, item == null ? null : item.Tooltip);
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (scrollBar.Visible)
                scrollBar.Value = Math.Max(0, Math.Min(scrollBar.Maximum - scrollBar.LargeChange + 1, scrollBar.Value - e.Delta / 120 * scrollBar.SmallChange));
            base.OnMouseWheel(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                itemTip.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>The items of an ImageListView, in display order; each knows its Index.</summary>
        public class ImageListViewItemCollection : IEnumerable<ImageListViewItem>
        {
            private readonly ImageListView owner;
            private readonly List<ImageListViewItem> list = new List<ImageListViewItem>();

            internal ImageListViewItemCollection(ImageListView owner)
            {
                this.owner = owner;
            }

            public int Count
            {
                get { return list.Count; }
            }

            public ImageListViewItem this[int index]
            {
                get { return list[index]; }
            }

            public void Add(ImageListViewItem item)
            {
                Insert(list.Count, item);
            }

            /// <summary>Puts the item at index (0..Count), making its thumbnail.</summary>
            public void Insert(int index, ImageListViewItem item)
            {
                list.Insert(index, item);
                Renumber(index);
                // The thumbnail is read from the file on the calling thread during Insert in this
                // stub, unlike the ImageListView library, which loads thumbnails asynchronously in
                // the background.
                item.MakeThumbnail(owner.ThumbnailSize);
                owner.UpdateLayout();
            }

            public void Clear()
            {
                foreach (ImageListViewItem item in list)
                    item.Index = -1;
                list.Clear();
                owner.UpdateLayout();
            }

            private void Renumber(int from)
            {
                for (int i = from; i < list.Count; i++)
                    list[i].Index = i;
            }

            public IEnumerator<ImageListViewItem> GetEnumerator()
            {
                return list.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return list.GetEnumerator();
            }
        }

        /// <summary>Draws one item: the selection, the thumbnail centred, the caption below.</summary>
        public class ImageListViewRenderer
        {
            public virtual void DrawItem(Graphics g, ImageListView view, ImageListViewItem item, Rectangle bounds, bool selected)
            {
                Rectangle cell = Rectangle.Inflate(bounds, -2, -2);
                if (selected)
                    using (Brush brush = new SolidBrush(view.Colors.SelectedColor1))
                        g.FillRectangle(brush, cell);
                Image thumbnail = item.ThumbnailImage;
                Rectangle box = ImageBox(view, bounds);
                if (thumbnail != null)
                    g.DrawImage(thumbnail, box.X + (box.Width - thumbnail.Width) / 2, box.Y + (box.Height - thumbnail.Height) / 2, thumbnail.Width, thumbnail.Height);
                Rectangle caption = new Rectangle(cell.X, box.Bottom + 2, cell.Width, view.Font.Height + 2);
                TextRenderer.DrawText(g, item.Text, view.Font, caption, view.ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
            }

            /// <summary>The square the thumbnail is centred in.</summary>
            protected static Rectangle ImageBox(ImageListView view, Rectangle bounds)
            {
                return new Rectangle(bounds.X + Gap, bounds.Y + Gap, view.ThumbnailSize.Width, view.ThumbnailSize.Height);
            }
        }
    }

    /// <summary>Colours an ImageListView draws with.</summary>
    public class ImageListViewColor
    {
        public ImageListViewColor()
        {
            SelectedColor1 = Color.FromArgb(204, 224, 255);
        }

        /// <summary>Fill behind a selected item.</summary>
        public Color SelectedColor1 { get; set; }
    }

    public static class ImageListViewRenderers
    {
        /// <summary>Draws items as on Windows XP: each thumbnail framed, a selected item outlined.</summary>
        public class XPRenderer : ImageListView.ImageListViewRenderer
        {
            public override void DrawItem(Graphics g, ImageListView view, ImageListViewItem item, Rectangle bounds, bool selected)
            {
                base.DrawItem(g, view, item, bounds, selected);
                Rectangle box = Rectangle.Inflate(ImageBox(view, bounds), 2, 2);
                g.DrawRectangle(SystemPens.ControlDark, box.X, box.Y, box.Width - 1, box.Height - 1);
                if (selected)
                    g.DrawRectangle(SystemPens.Highlight, bounds.X + 2, bounds.Y + 2, bounds.Width - 5, bounds.Height - 5);
            }
        }
    }
}
