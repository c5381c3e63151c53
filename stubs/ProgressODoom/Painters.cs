// Stand-in for the painters of the ProgressODoom progress bar library: what ProgressBarEx uses
// to draw its background, its filled part and its frame, each in plain colours.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ProgressODoom
{
    public interface IBackgroundPainter
    {
        void PaintBackground(Graphics g, Rectangle box);
    }

    public interface IProgressPainter
    {
        /// <summary>Fills the part of the bar that is done.</summary>
        void PaintProgress(Graphics g, Rectangle box);
    }

    public interface IBorderPainter
    {
        /// <summary>Pixels the frame takes on each side.</summary>
        int BorderWidth { get; }

        void PaintBorder(Graphics g, Rectangle box);
    }

    /// <summary>A background shading from Color1 at the top to Color2 at the bottom.</summary>
    public class GradientBackgroundPainter : IBackgroundPainter
    {
        public GradientBackgroundPainter()
        {
            Color1 = Color.White;
            Color2 = Color.Gainsboro;
        }

        public Color Color1 { get; set; }

        public Color Color2 { get; set; }

        public void PaintBackground(Graphics g, Rectangle box)
        {
            if (box.Width <= 0 || box.Height <= 0)
                return;
            using (Brush brush = new LinearGradientBrush(box, Color1, Color2, LinearGradientMode.Vertical))
                g.FillRectangle(brush, box);
        }
    }

    /// <summary>A one-pixel frame in Color.</summary>
    public class PlainBorderPainter : IBorderPainter
    {
        public PlainBorderPainter()
        {
            Color = Color.DimGray;
        }

        public Color Color { get; set; }

        public int BorderWidth
        {
            get { return 1; }
        }

        public void PaintBorder(Graphics g, Rectangle box)
        {
            using (Pen pen = new Pen(Color))
                g.DrawRectangle(pen, box.X, box.Y, box.Width - 1, box.Height - 1);
        }
    }

    /// <summary>The done part filled with Color.</summary>
    public class PlainProgressPainter : IProgressPainter
    {
        public PlainProgressPainter()
        {
            Color = Color.YellowGreen;
        }

        public Color Color { get; set; }

        public void PaintProgress(Graphics g, Rectangle box)
        {
            using (Brush brush = new SolidBrush(Color))
                g.FillRectangle(brush, box);
        }
    }

    /// <summary>The done part in BaseColor with diagonal stripes in StripeColor.</summary>
    public class StripedProgressPainter : IProgressPainter
    {
        public StripedProgressPainter()
        {
            BaseColor = Color.SteelBlue;
            StripeColor = Color.LightSteelBlue;
        }

        public Color BaseColor { get; set; }

        public Color StripeColor { get; set; }

        public void PaintProgress(Graphics g, Rectangle box)
        {
            using (Brush brush = new HatchBrush(HatchStyle.WideUpwardDiagonal, StripeColor, BaseColor))
                g.FillRectangle(brush, box);
        }
    }
}
