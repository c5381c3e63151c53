/*
 * Paints a native window through the skin after letting base.KJ draw first. WmPaint fills a canvas
 * with skin.XB and combines it with the window's DC through MB.C, passing the Win32 form of
 * SystemColors.Control. It then hands the canvas to UB and finishes with MB.F on the same DC.
 * Background erasing is reported as done, so only this path paints.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

namespace A {
	internal sealed class IJ : XB {
		private XE skin;

		public IJ(IntPtr handle) : base(handle) {}

		// Overrides

		protected override void KJ(ref VB m) {
			switch (m.gz) {
				case 0x000F: { // WM_PAINT
					WmPaint(ref m);
					return;
				}
				case 0x0014: { // WM_ERASEBKGND
					WmEraseBkgnd(ref m);
					return;
				}
				default: {
					base.KJ(ref m);
					return;
				}
			}
		}

		private void WmPaint(ref VB m) {
			base.KJ(ref m);

			IntPtr hdc = MB.D(m.A);

			RD bounds = TJ.Y(m.A);
			UD canvas = skin.IB(bounds.SB);
			canvas.KB(bounds, this.skin.XB);

			IntPtr source = canvas.GC;

			int color = System.Drawing.ColorTranslator.ToWin32(SystemColors.Control);
			MB.C(source, 0, 0, bounds.TB, bounds.UB, hdc, 0, 0, bounds.TB, bounds.UB, color);

			canvas.UB(hdc, bounds);

			MB.F(m.A, hdc);
		}

		private void WmEraseBkgnd(ref VB m) {
			m.D = (IntPtr)1;
		}

		// Properties

		public override object CJ {
			set {
				this.skin = (XE)value;
				base.CJ = value;
			}
			get {
				return this.skin;
			}
		}

		// Methods

		protected override void LJ(bool disposing) {
			if (disposing && !EJ) {
				this.skin = null;
			}
			base.LJ(disposing);
		}

		internal override void ZK() {
			// ZK does nothing while NN is true; otherwise JN receives this window's IJ.
			if (!this.NN) {
				JN(this.IJ);
			}
		}

		protected override void OJ(IntPtr handle) {
			base.OJ(handle);
		}
	}
}
