/*
 * Carries one paint request: the UD surface, the target given either as a raw window handle or as
 * a Control, a clip rectangle and viewport offset that the receiver may change, and a border
 * style. The border style stays BorderStyle.None unless the four-argument constructor supplies
 * one.
 */
using System.Drawing;
using System.Windows.Forms;
using A;

namespace TelsaNex.OSSkin {
    internal sealed class PartPaintEventArgs : System.EventArgs {
        private UD graphics;
        private System.IntPtr handle;
        private System.Windows.Forms.Control control;
        private RD bounds;
        private SD locationOffset;
        private BorderStyle borderStyle;
        internal PartPaintEventArgs(UD g, System.IntPtr handle, RD bounds) {
            graphics = g;
            this.handle = handle;
            this.bounds = bounds;
            borderStyle = BorderStyle.None;
        }
        internal PartPaintEventArgs(UD g, System.Windows.Forms.Control control, RD bounds) {
            graphics = g;
            this.control = control;
            this.bounds = bounds;
            borderStyle = BorderStyle.None;
        }
        internal PartPaintEventArgs(UD g, System.Windows.Forms.Control control, RD bounds, BorderStyle border) {
            graphics = g;
            this.control = control;
            this.bounds = bounds;
            borderStyle = border;
        }
        internal UD Graphics { get { return graphics; } }
        /// <summary>
        /// When a control was given, its handle is read live and is IntPtr.Zero until the handle
        /// exists, so reading this never forces handle creation; otherwise the stored raw handle is
        /// returned.
        /// </summary>
        internal System.IntPtr Handle { get { if (control != null) { if (!control.IsHandleCreated) return System.IntPtr.Zero; else return control.Handle; } else return handle; } }
        internal RD ClipRectangle { get { return bounds; } set { bounds = value; } }
        internal SD ViewportOffset { get { return locationOffset; } set { locationOffset = value; } }
        internal System.Windows.Forms.Control Control { get { return control; } }
        internal BorderStyle Border { get { return borderStyle; } }
    }
}
