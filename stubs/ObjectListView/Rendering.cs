// Stand-in for BrightIdeasSoftware.IRenderer, HighlightTextRenderer, IDecoration and
// ImageDecoration (ObjectListView library): how a cell's text is drawn, and images laid over a cell.
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>Draws the text of a cell.</summary>
    public interface IRenderer
    {
        void Render(Graphics g, Rectangle bounds, string text, Font font, Color foreColor);
    }

    /// <summary>Draws cell text with each match of a TextMatchFilter filled and framed.</summary>
    public class HighlightTextRenderer : IRenderer
    {
        private readonly TextMatchFilter filter;

        public HighlightTextRenderer(TextMatchFilter filter)
        {
            this.filter = filter;
            FramePen = Pens.DarkGreen;
            FillBrush = Brushes.Yellow;
        }

        public Pen FramePen { get; set; }

        public Brush FillBrush { get; set; }

        /// <summary>The text, then over each match a fill, a frame and the matched part again in InfoText.</summary>
        public void Render(Graphics g, Rectangle bounds, string text, Font font, Color foreColor)
        {
            ObjectListView.DrawCellText(g, bounds, text, font, foreColor);
            foreach (int start in filter.FindMatches(text))
            {
                int length = System.Math.Min(filter.TextLength, text.Length - start);
                int x = Width(g, text.Substring(0, start), font);
                Rectangle cell = new Rectangle(bounds.X + x, bounds.Y, Width(g, text.Substring(0, start + length), font) - x, bounds.Height);
                cell.Intersect(bounds);
                Rectangle r = Rectangle.Inflate(cell, 0, -1);
                if (FillBrush != null)
                    g.FillRectangle(FillBrush, r);
                if (FramePen != null)
                    g.DrawRectangle(FramePen, r.X, r.Y, r.Width - 1, r.Height - 1);
                ObjectListView.DrawCellText(g, cell, text.Substring(start, length), font, SystemColors.InfoText);
            }
        }

        /// <summary>Width of s as drawn before more text: measured with a letter after it, less that letter.</summary>
        private static int Width(Graphics g, string s, Font font)
        {
            return TextRenderer.MeasureText(g, s + "x", font, Size.Empty, ObjectListView.CellTextFlags).Width
                - TextRenderer.MeasureText(g, "x", font, Size.Empty, ObjectListView.CellTextFlags).Width;
        }
    }

    /// <summary>Something drawn over a cell after its content.</summary>
    public interface IDecoration
    {
        void Draw(Graphics g, Rectangle cellBounds);
    }

    /// <summary>An image placed in a cell by alignment, moved by Offset, drawn with the given opacity (0-255).</summary>
    public class ImageDecoration : IDecoration
    {
        private readonly Image image;
        private readonly int transparency;
        private readonly ContentAlignment alignment;

        public ImageDecoration(Image image, int transparency, ContentAlignment alignment)
        {
            this.image = image;
            this.transparency = transparency;
            this.alignment = alignment;
        }

        public Size Offset { get; set; }

        public void Draw(Graphics g, Rectangle cellBounds)
        {
            if (image == null)
                return;
            int x = cellBounds.X, y = cellBounds.Y;
            if ((alignment & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
                x += (cellBounds.Width - image.Width) / 2;
            else if ((alignment & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
                x = cellBounds.Right - image.Width;
            if ((alignment & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
                y += (cellBounds.Height - image.Height) / 2;
            else if ((alignment & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
                y = cellBounds.Bottom - image.Height;
            Rectangle dest = new Rectangle(x + Offset.Width, y + Offset.Height, image.Width, image.Height);
            using (ImageAttributes attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(new ColorMatrix { Matrix33 = transparency / 255f });
                g.DrawImage(image, dest, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
        }
    }
}
