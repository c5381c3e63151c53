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

    /// <summary>A background shading from white at the top to light grey at the bottom.</summary>
    public class GradientBackgroundPainter : IBackgroundPainter
    {
        public void PaintBackground(Graphics g, Rectangle box)
        {
            if (box.Width <= 0 || box.Height <= 0)
                return;
            using (Brush brush = new LinearGradientBrush(box, Color.White, Color.Gainsboro, LinearGradientMode.Vertical))
                g.FillRectangle(brush, box);
        }
    }

    /// <summary>A one-pixel dark grey frame.</summary>
    public class PlainBorderPainter : IBorderPainter
    {
        public int BorderWidth
        {
            get { return 1; }
        }

        public void PaintBorder(Graphics g, Rectangle box)
        {
            using (Pen pen = new Pen(Color.DimGray))
                g.DrawRectangle(pen, box.X, box.Y, box.Width - 1, box.Height - 1);
        }
    }

    /// <summary>The done part filled in green.</summary>
    public class PlainProgressPainter : IProgressPainter
    {
        public void PaintProgress(Graphics g, Rectangle box)
        {
            using (Brush brush = new SolidBrush(Color.YellowGreen))
                g.FillRectangle(brush, box);
        }
    }

    /// <summary>The done part in blue with light blue diagonal stripes.</summary>
    public class StripedProgressPainter : IProgressPainter
    {
        public void PaintProgress(Graphics g, Rectangle box)
        {
            using (Brush brush = new HatchBrush(HatchStyle.WideUpwardDiagonal, Color.LightSteelBlue, Color.SteelBlue))
                g.FillRectangle(brush, box);
        }
    }
}
