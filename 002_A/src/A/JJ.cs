/*
 * Skins a Windows Forms list box, CheckedListBox included. While GJ holds, KJ diverts mouse and
 * nonclient mouse messages to JL. It paints through JL and answers the message routed to
 * WmCtlColor with skin colours and a brush. DK and BK size and draw the border from BorderStyle,
 * and NK keeps the window's scroll style bits in step with each bar's range. Message 0x3906 is
 * posted to the window after painting, which leads to OL.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using TelsaNex.OSSkin;

namespace A {
	internal sealed class JJ : RB {
		private NI skin;
		private System.Windows.Forms.ListBox listBox;
		private WD backBrush;
		/// <summary>
		/// refreshPosted is set on the first paint and is never cleared in this class. popupMode is
		/// set only through FT.
		/// </summary>
		private bool isCheckedList, popupMode, refreshPosted;

		public JJ(System.Windows.Forms.ListBox listBox) : base(listBox, new TC()) {
			this.listBox = listBox;
			if (listBox is CheckedListBox) {
				this.isCheckedList = true;
			}
		}

		protected override void KJ(ref Message m) {
			if (this.GJ) {
				switch (m.Msg) {
					case 0x00A0: // WM_NCMOUSEMOVE
					case 0x00A1: // WM_NCLBUTTONDOWN
					case 0x00A2: // WM_NCLBUTTONUP
					case 0x00A3: // WM_NCLBUTTONDBLCLK
					case 0x00A4: // WM_NCRBUTTONDOWN
					case 0x00A5: // WM_NCRBUTTONUP
					case 0x0200: // WM_MOUSEMOVE
					case 0x0202: { // WM_LBUTTONUP
						JL(ref m);
						return;
					}
				}
			}
			switch (m.Msg) {
				case 0x000F: { // WM_PAINT
					WmPaint(ref m);
					return;
				}
				case 0x3906: {
					WmRefreshLayout(ref m);
					return;
				}
				case 0x9134: {
					WmCtlColor(ref m);
					return;
				}
				default: {
					base.KJ(ref m);
					return;
				}
			}
		}

		private void WmPaint(ref Message m) {
			if (!this.isCheckedList) {
				JL(ref m);
			} else {
				// previous starts as BD.A, so the finally block has a value to restore even if
				// ND.X throws.
				BD previous = BD.A;
				try {
					previous = ND.X(BD.DB, true);
					JL(ref m);
				} finally {
					ND.Y(previous);
				}
			}
			if (!this.refreshPosted) {
				this.refreshPosted = true;
				MB.A(IJ, 0x3906u, 0, 0u);
			}
		}

		private void WmRefreshLayout(ref Message m) {
			if (this.VM.GD.I) {
				OL();
			}

			m.Result = IntPtr.Zero;
		}

		private void WmCtlColor(ref Message m) {
			IntPtr hdc = m.WParam;
			OC foreColor = new OC(this.listBox.ForeColor);
			OC backColor = new OC(this.listBox.BackColor);
			// Popup mode ignores the list box's own colours and always uses the skin's FE
			// background, the CL.R text colour and the YD brush.
			if (this.popupMode) {
				MB.P(hdc, this.skin.FE.Z);
				MB.Q(hdc, ((GC)skin).JB(CL.R).Z);
				m.Result = this.skin.YD.H;
				return;
			} else {
				// A disabled box sets only the background colour and brush; the text colour is
				// left as it is.
				if (!listBox.Enabled) {
					if (backColor.GB == KnownColor.Window) {
						MB.P(hdc, this.skin.FE.Z);
						m.Result = this.skin.YD.H;
						return;
					} else if (backColor.FB) {
						MB.P(hdc, ((GC)skin).JB(backColor.GB).Z);
						m.Result = ((GC)skin).KB(backColor.GB).H;
						return;
					} else {
						MB.P(hdc, backColor.Z);
						m.Result = LS(backColor).H;
						return;
					}
				}

				// For the text colour, WindowText takes the skin's TC and colours with FB set are
				// mapped through GC.JB. Any other colour is used as it is.
				if (foreColor.GB == KnownColor.WindowText) {
					MB.Q(hdc, this.skin.TC.Z);
				} else if (foreColor.FB) {
					MB.Q(hdc, ((GC)skin).JB(foreColor.GB).Z);
				} else {
					MB.Q(hdc, foreColor.Z);
				}

				// The background follows the same three-way rule, but the Window case uses WB and
				// the XB brush instead of FE and YD.
				if (backColor.GB == KnownColor.Window) {
					MB.P(hdc, this.skin.WB.Z);
					m.Result = this.skin.XB.H;
					return;
				} else if (backColor.FB) {
					MB.P(hdc, ((GC)skin).JB(backColor.GB).Z);
					m.Result = ((GC)skin).KB(backColor.GB).H;
					return;
				} else {
					MB.P(hdc, backColor.Z);
					m.Result = LS(backColor).H;
					return;
				}
			}
		}

		// Properties

		public override object CJ {
			set {
				this.skin = (NI)value;
				base.CJ = value;
			}
			get {
				return this.skin;
			}
		}

		// Methods

		protected override void LJ(bool disposing) {
			if (disposing && !EJ) {
				if (this.backBrush != null) {
					this.backBrush.Dispose();
				}
				this.listBox = null;
				this.skin = null;
				this.backBrush = null;
			}
			base.LJ(disposing);
		}

		protected override void OJ(IntPtr handle) {
			base.OJ(handle);
			if (MB.rg(handle)) {
				OL();
			}
		}

		protected override void PJ(IntPtr handle) {
			base.PJ(handle);
			OL();
		}

		// Specialization

		protected override void DK(JC frame) {
			base.DK(frame);
			// Border width is skin.EE for Fixed3D, 1 for FixedSingle and 0 for None.
			if (this.listBox.BorderStyle == BorderStyle.Fixed3D) {
				frame.OD = this.skin.EE;
				return;
			} else if (listBox.BorderStyle == BorderStyle.FixedSingle) {
				frame.OD = 1;
				return;
			} else {
				frame.OD = 0;
				return;
			}
		}

		protected override void BK(UD canvas, RD bounds, IntPtr hdc) {
			if (listBox.BorderStyle == BorderStyle.Fixed3D) {
				if (this.VM.OD > 1) {
					QM(canvas, bounds, this.skin.XB);
				}
				skin.IC(canvas, bounds, IN.A);
			} else if (listBox.BorderStyle == BorderStyle.FixedSingle) {
				canvas.GB(bounds, OC.O);
			}
			base.BK(canvas, bounds, hdc);
		}

		protected override void NK(ZD scrollBar) {
			if (!this.ZM) {
				// The bar is shown only when VD is between 1 and UD; for example, VD 5 with UD 10
				// shows it, while VD 0 or VD 12 hides it. The style bits and layout change only
				// when this result differs from HE.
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
					if (popupMode) {
						scrollBar.IE = false;
					}
					this.OL();
				}
			}
		}

		public WD LS(OC color) {
			if (color.X) {
				return null;
			}
			// One brush is cached and reused. It is disposed and rebuilt when OC.U(color,
			// backBrush.G) holds, and LJ disposes the last one, so callers must not dispose it.
			if (this.backBrush == null) {
				this.backBrush = new WD(color);
			} else if (OC.U(color, this.backBrush.G)) {
				this.backBrush.Dispose();
				this.backBrush = new WD(color);
			}
			return this.backBrush;
		}

		// Auxiliary

		internal bool FT {
			set { this.popupMode = value; }
			get { return this.popupMode; }
		}

		protected override bool QK {
			get {
				return false;
			}
		}
	}
}
