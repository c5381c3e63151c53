/*
 * Skins the frame and scroll bars of any Windows Forms control from its native style bits. While
 * GJ is false, KJ handles paint and message 0x390B itself and passes the rest to base.KJ; while GJ
 * is true every message goes to JL. OJ and PJ register and unregister the instance with ND and
 * then call OL.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;

namespace A {
	internal sealed class MJ : RB {
		private Control control;
		private YE skin;
		private VM borderStyle;

		public MJ(System.Windows.Forms.Control control) : base(control, new TC()) {
			this.control = control;
		}

		protected override void KJ(ref Message m) {
			if (!this.GJ) {
				switch (m.Msg) {
					case 0x000F: { // WM_PAINT
						WmPaint(ref m);
						return;
					} 
					case 0x390B: {
						WmRefreshBounds(ref m);
						return;
					} 
					default: {
						base.KJ(ref m);
						return;
					}
				}
			}
			JL(ref m);
		}

		private void WmPaint(ref Message m) {
			BD previous = BD.A;
			try {
				// ND.X switches to BD.DB for the duration of JL. The finally block restores the
				// previous value, which is BD.A if ND.X threw.
				previous = ND.X(BD.DB, true);
				JL(ref m);
			} finally {
				ND.Y(previous);
			}
		}

		private void WmRefreshBounds(ref Message m) {
			RD client = RD.H(this.control.ClientRectangle);
			base.CK(RD.H(this.control.Bounds), ref client);
			ML();
		}

		// Properties

		public override void BJ() {
			base.BJ();
		}

		public override bool FJ {
			get {
				return true;
			}
		}

		public override object CJ {
			set {
				this.skin = (YE)value;
				base.CJ = value;
			}
			get {
				return skin;
			}
		}

		// Methods

		protected override void LJ(bool disposing) {
			if (disposing && !EJ) {
				this.control = null;
				this.skin = null;
			}
			base.LJ(disposing);
		}

		protected override void OJ(IntPtr handle) {
			base.OJ(handle);
			ND.V(this);
			OL();
		}

		protected override void PJ(IntPtr handle) {
			base.PJ(handle);
			ND.W(this);
			OL();
		}

		// Specialization

		protected override void DK(JC frame) {
			base.DK(frame);
			int style = TJ.D(this.IJ, -16); // GWL_STYLE
			int exStyle = TJ.D(this.IJ, -20); // GWL_EXSTYLE
			// JD follows WS_VSCROLL and HD follows WS_HSCROLL, the same bits NK writes back.
			frame.JD.HE = (style & 0x200000) != 0;
			frame.HD.HE = (style & 0x100000) != 0;
			// The checks run in order and the first match wins: a window with both WS_BORDER and
			// WS_EX_CLIENTEDGE gets VM.B and width 1, not 2.
			if ((style & 0x800000) != 0) { // WS_BORDER
				this.borderStyle = global::A.VM.B;
				frame.OD = 1;
				return;
			} else if ((exStyle & 0x200) != 0) { // WS_EX_CLIENTEDGE
				this.borderStyle = global::A.VM.C;
				frame.OD = 2;
				return;
			} else if ((exStyle & 0x20000) != 0) { // WS_EX_STATICEDGE
				this.borderStyle = global::A.VM.D;
				frame.OD = 1;
				return;
			} else {
				this.borderStyle = global::A.VM.A;
				frame.OD = 0;
				return;
			}
		}

		protected override void BK(UD canvas, RD bounds, IntPtr hdc) {
			// VM.A stands for no border here, so IC is skipped.
			if (this.borderStyle != global::A.VM.A) {
				skin.IC(canvas, bounds, this.borderStyle);
			}
			base.BK(canvas, bounds, hdc);
		}

		protected override void NK(ZD scrollBar) {
			if (!this.ZM) {
				// The bar shows only when VD is between 1 and UD; for example, VD 3 with UD 3
				// shows it and VD 4 hides it. The style bit is rewritten only when visibility
				// changes.
				bool visible = scrollBar.VD > 0 && scrollBar.VD <= scrollBar.UD;
				if (visible != scrollBar.HE) {
					scrollBar.HE = visible;
					int styleBit = scrollBar.SD == LN.B ? 0x200000 : 0x100000; // WS_VSCROLL : WS_HSCROLL
					int style = TJ.D(IJ, -16); // GWL_STYLE
					if (visible) {
						style |= styleBit;
					} else {
						style &= ~styleBit;
					}
					TJ.G(IJ, -16, style);
					OL();
				}
			}
		}
	}
}
