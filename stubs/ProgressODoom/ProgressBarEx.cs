// Stand-in for ProgressODoom.ProgressBarEx (the ProgressODoom progress bar library): a control
// that draws its own bar, its background, fill and frame each done by an exchangeable painter.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProgressODoom
{
    public class ProgressBarEx : Control
    {
        private int minimum;
        private int maximum = 100;
        private int value;
        private IBackgroundPainter backgroundPainter;
        private IProgressPainter progressPainter;
        private IBorderPainter borderPainter;

        public ProgressBarEx()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        protected override Size DefaultSize
        {
            get { return new Size(100, 16); }
        }

        /// <summary>Lowest Value; Value and Maximum are raised to it if below.</summary>
        public int Minimum
        {
            get { return minimum; }
            set
            {
                minimum = value;
                maximum = Math.Max(maximum, value);
                this.value = Math.Max(this.value, value);
                Invalidate();
            }
        }

        /// <summary>Highest Value; Value and Minimum are lowered to it if above.</summary>
        public int Maximum
        {
            get { return maximum; }
            set
            {
                maximum = value;
                minimum = Math.Min(minimum, value);
                this.value = Math.Min(this.value, value);
                Invalidate();
            }
        }

        /// <summary>Current position; outside Minimum..Maximum it throws ArgumentOutOfRangeException.</summary>
        public int Value
        {
            get { return value; }
            set
            {
                if (value < minimum || value > maximum)
                    throw new ArgumentOutOfRangeException("Value", value, "Value must lie between Minimum and Maximum.");
                this.value = value;
                Invalidate();
            }
        }

        public IBackgroundPainter BackgroundPainter
        {
            get { return backgroundPainter; }
            set { backgroundPainter = value; Invalidate(); }
        }

        public IProgressPainter ProgressPainter
        {
            get { return progressPainter; }
            set { progressPainter = value; Invalidate(); }
        }

        public IBorderPainter BorderPainter
        {
            get { return borderPainter; }
            set { borderPainter = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle box = ClientRectangle;
            if (backgroundPainter != null)
                backgroundPainter.PaintBackground(g, box);
            else
                using (Brush back = new SolidBrush(BackColor))
                    g.FillRectangle(back, box);

            int border = borderPainter != null ? borderPainter.BorderWidth : 1;
            Rectangle inner = Rectangle.Inflate(box, -border, -border);
            int range = maximum - minimum;
            inner.Width = range <= 0 ? 0 : (int)((long)inner.Width * (value - minimum) / range);
            if (inner.Width > 0 && inner.Height > 0)
            {
                if (progressPainter != null)
                    progressPainter.PaintProgress(g, inner);
                else
                    g.FillRectangle(SystemBrushes.Highlight, inner);
            }

            if (borderPainter != null)
                borderPainter.PaintBorder(g, box);
            else
                ControlPaint.DrawBorder(g, box, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            base.OnPaint(e);
        }
    }
}
