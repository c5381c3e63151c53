/*
 * Draws a Windows Forms Label through the skin. WmPaint and WmPrintClient both end in PaintLabel,
 * which fills the background and applies padding. It then builds text flags from the ellipsis,
 * mnemonic and alignment settings and draws the image and then the text. A font wrapper is kept in
 * step with the label's Font through FontChanged, OJ and PJ.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using TelsaNex.OSSkin;

namespace A {
	internal sealed class x : OB, SB {
		private System.Windows.Forms.Label label;
		private System.Windows.Forms.Control hostControl;
		private LI skin;
		private bool hideAccel = true;
		private bool uiStateQueried;
		private AG labelFont;

		public x(System.Windows.Forms.Label label) : base(label) {
			this.label = label;
			this.label.FontChanged += new EventHandler(this.OnFontChanged);
		}

		protected override void KJ(ref Message m) {
			switch (m.Msg) {
				case 0x000F: { // WM_PAINT
					WmPaint(ref m);
					return;
				}
				case 0x0014: { // WM_ERASEBKGND
					WmEraseBkgnd(ref m);
					return;
				}
				case 0x0318: { // WM_PRINTCLIENT
					WmPrintClient(ref m);
					return;
				}
				case 0x0003: { // WM_MOVE
					WmMove(ref m);
					return;
				}
				case 0x0128: { // WM_UPDATEUISTATE
					WmUpdateUIState(ref m);
					return;
				}
				default: {
					base.KJ(ref m);
					return;
				}
			}
		}

		private void WmPaint(ref Message m) {
			// A nonzero WParam is taken as a DC to draw on directly, without MB.A and MB.qx.
			if (m.WParam != IntPtr.Zero) {
				PaintTo(m.WParam);
			} else {
				MB.u ps;
				IntPtr hdc = MB.A(m.HWnd, out ps);
				RD clip = TJ.M(ps.ek);
				if (clip.J) {
					RD bounds = TJ.Y(m.HWnd);
					UD canvas = this.skin.IB(bounds.SB);
					canvas.Y(clip);
					PaintLabel(canvas, bounds, clip);
					canvas.UB(hdc, clip);
				}
				MB.qx(m.HWnd, ref ps);
				// JL runs after the label is painted, and only while ZL holds.
				if (this.ZL) {
					JL(ref m);
				}
			}
			m.Result = IntPtr.Zero;
		}

		private void WmPrintClient(ref Message m) {
			IntPtr hdc = m.WParam;
			if (hdc != IntPtr.Zero) {
				PaintTo(hdc);
			}
			m.Result = IntPtr.Zero;
		}

		private void PaintTo(IntPtr hdc) {
			// The whole bounds serve as the clip, so the entire label is drawn.
			RD bounds = TJ.Y(IJ);
			UD canvas = this.skin.IB(bounds.SB);
			PaintLabel(canvas, bounds, bounds);
			canvas.UB(hdc, bounds);
		}

		private void WmEraseBkgnd(ref Message m) {
			m.Result = (IntPtr)1;
		}

		private void WmUpdateUIState(ref Message m) {
			int action = TJ.K(m.WParam);
			int state = TJ.L(m.WParam);
			if (action == 1) {
				if ((state & 2) != 0) {
					this.hideAccel = true;
				}
			} else if (action == 2) {
				if ((state & 2) != 0) {
					this.hideAccel = false;
				}
			}
			base.KJ(ref m);
		}

		private void WmMove(ref Message m) {
			base.KJ(ref m);
			// Only borderless labels call AL after moving.
			if (this.label.BorderStyle == BorderStyle.None) {
				this.AL();
			}
		}

		// Properties

		public override object CJ {
			set {
				this.skin = (LI)value;
				base.CJ = value;
			}
			get {
				return this.skin;
			}
		}

		Control SB.SK {
			set { this.hostControl = value; }
			get { return this.hostControl; }
		}

		// Methods

		protected override void LJ(bool disposing) {
			if (disposing && !EJ) {
				if (this.labelFont != null) {
					this.labelFont.Dispose();
				}
				// A new delegate for the same method and target equals the one added in the
				// constructor, so this removes it.
				this.label.FontChanged -= new EventHandler(this.OnFontChanged);
				this.skin = null;
				this.label = null;
				this.hostControl = null;
			}
			base.LJ(disposing);
		}

		private void PaintLabel(UD canvas, RD bounds, RD clip) {
			HN state = HN.A;
			if (!this.label.Enabled) {
				state = HN.B;
			}

			bounds.IB += 3;

			OC backColor = new OC(this.label.BackColor);
			// A transparent or Control-coloured label copies its surroundings. These come from the
			// parent by default, or from the host control when one is set, has a handle and passes
			// MB.rg.
			if (backColor.Y || backColor.GB == KnownColor.Control) {
				Control background = this.label.Parent;
				if (this.hostControl != null && this.hostControl.IsHandleCreated && MB.rg(this.hostControl.Handle)) {
					background = this.hostControl;
				}
				TL(canvas, background, bounds, clip);

			} else if (backColor.FB) {
				canvas.KB(clip, ((GC)skin).KB(backColor.GB));
			} else {
				canvas.KB(clip, backColor);
			}

			Padding padding = this.label.Padding;
			// Padding.All is -1 when the sides differ, for example Padding(2, 4, 2, 4), so that
			// case takes the four-side overload. A value of 0 leaves the bounds unchanged.
			if (padding.All != 0) {
				if (padding.All > 0) {
					bounds.Q(padding.All);
				} else {
					bounds.Q(padding.Left, padding.Top, padding.Right, padding.Bottom);
				}
			}

			uint flags = 8208u;
			if (this.label.AutoEllipsis) {
				flags |= 0x8000u; // DT_END_ELLIPSIS
			}
			// Mnemonic
			if (!this.label.UseMnemonic) {
				flags |= 0x800u; // DT_NOPREFIX
			} else if (!ShowMnemonics()) {
				flags |= 0x100000u; // DT_HIDEPREFIX
			}

			// Align
			flags |= II.K(this.label.TextAlign);

			// Image
			if (this.label.Image != null) {
				// The image is drawn before the text, so the text lands on top. The last argument
				// is false only when the label is disabled.
				II.F(canvas, this.label.Image, bounds, this.label.ImageAlign, state != HN.B);
			}

			// Text
			OC foreColor = new OC(this.label.ForeColor);
			skin.DC(canvas, this.label.Text, bounds, this.labelFont, flags, foreColor, state);
		}

		private void OnFontChanged(object sender, EventArgs e) {
			if (this.labelFont != null) {
				this.labelFont.Dispose();
				this.labelFont = null;
			}
			// The default font gets no AG, so DC then receives null.
			if (this.label.Font != Control.DefaultFont) {
				this.labelFont = new AG(this.label.Font);
			}
		}

		private bool ShowMnemonics() {
			if (!uiStateQueried) {
				// When the system underlines access keys, hideAccel is cleared and the check is
				// not repeated. Otherwise message 295 is sent once to the window MB.E returns, and
				// later answers rest on hideAccel as WmUpdateUIState leaves it.
				if (SystemInformation.MenuAccessKeysUnderlined) {
					this.hideAccel = false;
					this.uiStateQueried = true;
					return true;
				} else {
					IntPtr root = MB.E(this.IJ, 2u);
					this.uiStateQueried = true;
					MB.C(root, 295u, TJ.I(1, 3), IntPtr.Zero);
				}
			}
			return !this.hideAccel;
		}

		protected override void OJ(IntPtr handle) {
			base.OJ(handle);
			if (this.label.Font != Control.DefaultFont) {
				this.labelFont = new AG(this.label.Font);
			}
			this.AL();
		}

		protected override void PJ(IntPtr handle) {
			base.PJ(handle);
			if (this.labelFont != null) {
				this.labelFont.Dispose();
				this.labelFont = null;
			}
			this.AL();
		}
	}
}
