/*
 * Draws a native button window that has a check state, using the skin instead of the system look.
 * KJ routes each handled message to a handler that updates cached text, style bits, check state,
 * focus, pointer flags and keyboard-cue flags. WmPaint then builds the whole image from those
 * caches on a skin canvas and copies it to the paint DC. OJ seeds the caches when a handle is
 * attached.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using TelsaNex.OSSkin;

namespace A {
	internal sealed class HJ : XB {
		private KI skin;
		/// <summary>
		/// Flag set: WmMouseMove adds EN.B on entry and adds EN.C when the lowest WParam bit is
		/// set. BmSetState adds or removes EN.C, and WmMouseLeave resets the set to EN.A.
		/// </summary>
		private EN mouseState;
		private string text;
		private int style;
		/// <summary>
		/// Only the value 1 changes drawing, by adding 4 to the paint state; for example, hovered
		/// and checked gives LH.B + 4. A value of 2, or any other value, draws the unshifted state.
		/// </summary>
		private int checkState;
		private bool hideAccel = true;
		private bool hideFocus = true;
		private bool focused;
		private bool trackingMouse;

		public HJ(IntPtr handle) : base(handle) {}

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
				case 0x000C: { // WM_SETTEXT
					WmSetText(ref m);
					return;
				}
				case 0x0007: { // WM_SETFOCUS
					WmSetFocus(ref m);
					return;
				}
				case 0x0008: { // WM_KILLFOCUS
					WmKillFocus(ref m);
					return;
				}
				case 0x000A: { // WM_ENABLE
					WmEnable(ref m);
					return;
				}
				case 0x00F3: { // BM_SETSTATE
					BmSetState(ref m);
					return;
				}
				case 0x00F1: { // BM_SETCHECK
					BmSetCheck(ref m);
					return;
				}
				case 0x0200: { // WM_MOUSEMOVE
					WmMouseMove(ref m);
					return;
				}
				case 0x02A3: { // WM_MOUSELEAVE
					WmMouseLeave(ref m);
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

		private void WmPaint(ref VB m) {
			MB.u ps;
			// The end call MB.qx sits outside the clip test, so it follows MB.A even when nothing
			// needs drawing.
			IntPtr hdc = MB.A(m.A, out ps);
			RD clip = TJ.M(ps.ek);
			if (clip.J) {
				RD bounds = TJ.Y(m.A);
				UD canvas = this.skin.IB(bounds.SB);
				canvas.Y(clip);

				LH state;
				// A disabled window draws LH.D whatever the pointer does. Otherwise pressed wins
				// over hover: EN.B together with EN.C gives LH.C.
				if (!MB.re(m.A)) {
					state = LH.D;
				} else {
					if ((this.mouseState & EN.C) != 0) {
						state = LH.C;
					} else if ((this.mouseState & EN.B) != 0) {
						state = LH.B;
					} else {
						state = LH.A;
					}
				}
				if (this.checkState == 1) {
					state += 4;
				}

				// Background
				TL(canvas, bounds, clip);

				// Text and image
				RD textRect = bounds;
				// 272 is DT_WORDBREAK | DT_NOCLIP; the vertical choice below adds
				// DT_BOTTOM (8) or DT_VCENTER (4), and BS_TOP adds nothing.
				uint flags = 272u;
				if (this.hideAccel) {
					flags |= 0x100000u; // DT_HIDEPREFIX
				}
				ContentAlignment align;
				if ((this.style & 0x20) == 0) { // BS_LEFTTEXT
					// Without BS_LEFTTEXT the HB edge moves by FC.Width + 4, and with it the LB
					// edge does instead; for example, the move is 17 when FC.Width is 13.
					textRect.HB += this.skin.FC.Width + 4;
					if ((this.style & 0x400) != 0) { // BS_TOP
						align = ContentAlignment.TopLeft;
					} else if ((this.style & 0x800) != 0) { // BS_BOTTOM
						flags |= 8u;
						align = ContentAlignment.BottomLeft;
					} else {
						flags |= 4u;
						align = ContentAlignment.MiddleLeft;
					}
				} else {
					textRect.LB -= this.skin.FC.Width + 4;
					if ((this.style & 0x400) != 0) { // BS_TOP
						align = ContentAlignment.TopRight;
					} else if ((this.style & 0x800) != 0) { // BS_BOTTOM
						flags |= 8u;
						align = ContentAlignment.BottomRight;
					} else {
						flags |= 4u;
						align = ContentAlignment.MiddleRight;
					}
					if ((this.style & 0x200) != 0) { // BS_RIGHT
						flags |= 2u;
					}
				}
				this.skin.GE(canvas, bounds, align, state);

				if (this.text != null) {
					skin.DC(canvas, this.text, textRect, null, flags, OC.N, state);
				}

				if (this.focused && !this.hideFocus) {
					skin.EC(canvas, this.text, textRect, null, flags);
				}

				// Blt
				canvas.UB(hdc, clip);
			}
			MB.qx(m.A, ref ps);
			m.D = IntPtr.Zero;
		}

		private void WmEraseBkgnd(ref VB m) {
			m.D = (IntPtr)1;
		}

		private void WmSetText(ref VB m) {
			// The text is only cached and then BL is called; base.KJ is not called for this
			// message.
			this.text = Marshal.PtrToStringAuto(m.B);
			BL();
			m.D = (IntPtr)1;
		}

		private void WmUpdateUIState(ref VB m) {
			// Action 1 sets and action 2 clears the cue flags named by the state bits: bit 2
			// drives hideAccel and bit 1 drives hideFocus. Any other action changes nothing, and
			// the message still goes on to base.KJ.
			int action = TJ.K(m.C);
			int state = TJ.L(m.C);
			if (action == 1) {
				if ((state & 2) != 0) {
					this.hideAccel = true;
				}
				if ((state & 1) != 0) {
					this.hideFocus = true;
				}
			} else if (action == 2) {
				if ((state & 2) != 0) {
					this.hideAccel = false;
				}
				if ((state & 1) != 0) {
					this.hideFocus = false;
				}
			}
			base.KJ(ref m);
		}

		private void BmSetState(ref VB m) {
			base.KJ(ref m);
			// base.KJ runs before the flag update. A WParam of exactly 1 marks the control
			// pressed, and any other value clears that flag.
			if (m.C.ToInt32() == 1) {
				this.mouseState |= EN.C;
			} else {
				this.mouseState &= ~EN.C;
			}
			BL();
		}

		private void BmSetCheck(ref VB m) {
			base.KJ(ref m);
			this.checkState = m.C.ToInt32();
			BL();
		}

		private void WmEnable(ref VB m) {
			base.KJ(ref m);
			BL();
		}

		private void WmSetFocus(ref VB m) {
			base.KJ(ref m);
			this.focused = true;
		}

		private void WmKillFocus(ref VB m) {
			base.KJ(ref m);
			this.focused = false;
		}

		private void WmMouseMove(ref VB m) {
			base.KJ(ref m);
			// The entry work runs only while no flag is set, so repeated moves call AL once per
			// visit.
			if (this.mouseState == 0) {
				this.mouseState = EN.B;
				if ((m.C.ToInt32() & 1) != 0) {
					this.mouseState |= EN.C;
				}
				AL();
			}
			// Leave tracking is one-shot, so it is asked for again after each leave; the
			// structure size is measured at run time and 2 is TME_LEAVE.
			if (!this.trackingMouse) {
				MB.s tme = new MB.s();
				tme.A = (uint)Marshal.SizeOf(typeof(MB.s));
				tme.ei = m.A;
				tme.B = 2;
				tme.C = 0;
				MB.A(ref tme);
				this.trackingMouse = true;
			}
		}

		private void WmMouseLeave(ref VB m) {
			this.mouseState = EN.A;
			this.trackingMouse = false;
			AL();
		}

		// Properties

		public override object CJ {
			set {
				this.skin = (KI)value;
				base.CJ = value;
			}
			get {
				return this.skin;
			}
		}

		// Methods

		protected override void LJ(bool disposing) {
			if (disposing && !EJ) {
				this.text = null;
				this.skin = null;
			}
			base.LJ(disposing);
		}

		protected override void OJ(IntPtr handle) {
			base.OJ(handle);
			// Seeds every cache from the window itself; focus starts true only when MB.F() equals
			// IJ.
			this.text = TJ.Q(handle);
			this.style = TJ.D(handle, -16); // GWL_STYLE
			this.focused = (IntPtr)MB.F() == this.IJ;
			this.checkState = MB.A(handle, 240u, 0, 0); // BM_GETCHECK
		}
	}
}
