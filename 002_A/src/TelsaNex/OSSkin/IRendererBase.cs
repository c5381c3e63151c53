/*
 * Declares the base contract that the renderer interfaces in this namespace extend. It has a
 * CreateGraphics method taking a size, and background style and color lookups keyed either by a
 * System.Drawing.KnownColor or by SystemColorElement. It also exposes DefaultColor, MessageColor
 * and a set of read-only Fuse flags.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using A;

namespace TelsaNex.OSSkin {
    internal interface IRendererBase {
        UD CreateGraphics(System.Drawing.Size size);
        OC BackgroundRenderer(System.Drawing.KnownColor color);
        WD BackgroundColor(System.Drawing.KnownColor color);
        OC BackgroundRenderer(SystemColorElement colorElement);
        WD BackgroundColor(SystemColorElement colorElement);
        WD DefaultColor { get; }
        WD MessageColor { get; }
        bool FuseButtonRenderer { get; }
        bool FuseEffect { get; }
        bool FuseListViewRenderer { get; }
        bool FuseListViewItemRenderer { get; }
        bool FuseTabControlRenderer { get; }
        bool FuseTabPageRenderer { get; }
        bool FuseToolTipRenderer { get; }
    }
}
