/*
 * Hooks the window messages of a Windows Forms control and draws two parts, laid out by GI, onto a
 * skin canvas. The control also tracks which part is under the mouse. KJ sends paint, erase, size,
 * mouse and print-client messages to their handlers; when GJ is set, mouse messages go straight to
 * base and skip that handling. Size and handle attach give the client rectangle to the layout. Its
 * OE and PE rectangles and its ED hit test drive both painting and hot tracking. mouseState,
 * hotPart and trackingMouse are shared by the mouse handlers, Paint and DrawPart, and the skin
 * must be set through CJ before anything is drawn.
 */
using System.Windows.Forms;

namespace A
{
	internal sealed class SC : OB
	{
		private Control control;

		private GI layout;

		private WI skin;

		private PN hotPart;

		private EN mouseState;

		private bool trackingMouse;

		public SC(Control target) : base(target)
		{
			control = target;
			if (control.Parent != null)
			{
				// When the control already has a parent at construction, it takes the parent's
				// Tag.
				control.Tag = control.Parent.Tag;
			}
			layout = new GI(JN.A);
		}

		protected override void KJ(ref Message m)
		{
			if (this.GJ)
			{
				int msg = m.Msg;
				// While GJ is set, these mouse messages skip the handlers below, so mouseState and
				// hotPart stay as they were.
				if (msg == 512 || msg == 513 || msg == 514 || msg == 515 || msg == 675)
				{
					base.KJ(ref m);
					return;
				}
			}
			switch (m.Msg)
			{
			case 15:
				this.OnPaint(ref m);
				break;
			case 20:
				this.OnEraseBackground(ref m);
				break;
			case 5:
				this.OnSize(ref m);
				break;
			case 512:
				this.OnMouseMove(ref m);
				break;
			case 514:
				OnMouseUp(ref m);
				break;
			case 513:
				this.OnMouseDown(ref m);
				break;
			// A double-click is handled exactly like a button press.
			case 515:
				this.OnMouseDown(ref m);
				break;
			case 675:
				this.OnMouseLeave(ref m);
				break;
			case 792:
				this.OnPrintClient(ref m);
				break;
			default:
				base.KJ(ref m);
				break;
			}
		}

		private void OnPaint(ref Message m)
		{
			MB.u paintStruct;
			// The paint struct filled here is passed back to MB.qx after drawing, and that call
			// runs even when the clip is empty.
			System.IntPtr hdc = MB.A(m.HWnd, out paintStruct);
			RD clip = TJ.M(paintStruct.ek);
			if (clip.J)
			{
				RD bounds = TJ.Y(m.HWnd);
				UD canvas = skin.IB(bounds.SB);
				// The canvas is clipped to the update region, so Paint and the copy through UB
				// cover only that region.
				canvas.Y(clip);
				this.Paint(canvas, bounds, clip);
				canvas.UB(hdc, clip);
			}
			MB.qx(m.HWnd, ref paintStruct);
			m.Result = System.IntPtr.Zero;
		}

		private void OnPrintClient(ref Message m)
		{
			System.IntPtr wParam = m.WParam;
			if (wParam != System.IntPtr.Zero)
			{
				// A zero wParam draws nothing, but the result is still zero.
				this.PaintTo(wParam);
			}
			m.Result = System.IntPtr.Zero;
		}

		private void PaintTo(System.IntPtr hdc)
		{
			RD bounds = TJ.Y(this.IJ);
			UD canvas = skin.IB(bounds.SB);
			this.Paint(canvas, bounds, bounds);
			canvas.UB(hdc, bounds);
		}

		private void OnEraseBackground(ref Message m)
		{
			// The message gets a nonzero result and is never passed to base, because Paint fills
			// both parts itself.
			m.Result = new System.IntPtr(1);
		}

		private void OnSize(ref Message m)
		{
			base.KJ(ref m);
			// Base handles the size first. The layout is then rebuilt from a rectangle of the new
			// size taken from lParam.
			System.Drawing.Size size = SD.D(TJ.H(m.LParam));
			layout.DD(new RD(size));
		}

		private void OnMouseMove(ref Message m)
		{
			base.KJ(ref m);
			if (mouseState == EN.A)
			{
				mouseState = EN.B;
			}
			if (!trackingMouse)
			{
				// PL(2u) is called once for each entry into the control, because OnMouseLeave
				// clears trackingMouse.
				PL(2u);
				trackingMouse = true;
			}
			// The hot part changes only while bit 1 of wParam is clear. While it is set, the part
			// chosen earlier stays hot.
			if ((m.WParam.ToInt32() & 1) == 0)
			{
				SD point = TJ.H(m.LParam);
				PN part = layout.ED(point);
				// For example, moving from part B to part C redraws B with ZH.A and C with ZH.B,
				// while moving inside one part draws nothing.
				if (part != hotPart)
				{
					if (hotPart != PN.A)
					{
						this.DrawPart(hotPart, ZH.A);
					}
					hotPart = part;
					this.DrawPart(hotPart, ZH.B);
				}
			}
		}

		private void OnMouseDown(ref Message m)
		{
			// EN.C is added as a flag and EN.B stays, so Paint sees the pressed state first.
			mouseState |= EN.C;
			base.KJ(ref m);
		}

		private void OnMouseUp(ref Message m)
		{
			mouseState &= ~EN.C;
			base.KJ(ref m);
		}

		private void OnMouseLeave(ref Message m)
		{
			mouseState = EN.A;
			trackingMouse = false;
			// The old hot part is redrawn plain before it is cleared. If it is already PN.A,
			// DrawPart copies only the empty RD.K area.
			this.DrawPart(hotPart, ZH.A);
			hotPart = PN.A;
		}

		public override object CJ
		{
			get
			{
				return skin;
			}
			set
			{
				// The value must be a WI or the cast throws.
				skin = (WI)value;
				base.CJ = value;
			}
		}

		protected override void LJ(bool disposing)
		{
			if (disposing && !this.EJ)
			{
				layout = null;
				skin = null;
				control = null;
			}
			base.LJ(disposing);
		}

		private void Paint(UD canvas, RD bounds, RD clip)
		{
			// A disabled control fills both parts with YD and draws them with ZH.D, ignoring any
			// hover or press.
			if (!control.Enabled)
			{
				canvas.KB(layout.OE, skin.YD);
				canvas.KB(layout.PE, skin.YD);
				skin.CC(canvas, layout.OE, OG.A, ZH.D);
				skin.CC(canvas, layout.PE, OG.B, ZH.D);
				return;
			}
			ZH state;
			if ((mouseState & EN.C) != 0)
			{
				state = ZH.C;
			}
			else if ((mouseState & EN.B) != 0)
			{
				state = ZH.B;
			}
			else
			{
				state = ZH.A;
			}
			canvas.KB(layout.OE, skin.XB);
			canvas.KB(layout.PE, skin.XB);
			// Only the hot part gets the mouse-derived state, and the other part is drawn with
			// default(ZH).
			skin.CC(canvas, layout.OE, OG.A, (hotPart == PN.B) ? state : default(ZH));
			skin.CC(canvas, layout.PE, OG.B, (hotPart == PN.C) ? state : default(ZH));
		}

		protected override void OJ(System.IntPtr handle)
		{
			base.OJ(handle);
			// When a handle is attached, the layout is rebuilt from the current ClientRectangle.
			layout.DD(RD.H(control.ClientRectangle));
			this.AL();
		}

		protected override void PJ(System.IntPtr handle)
		{
			base.PJ(handle);
			this.AL();
		}

		private void DrawPart(PN part, ZH state)
		{
			// DrawPart draws outside the paint cycle, using the DC from MB.D, which is handed back
			// to MB.F. Only the chosen part's area is copied.
			System.IntPtr hdc = MB.D(control.Handle);
			UD canvas = skin.IB(control.ClientRectangle.Size);
			RD area = RD.K;
			if (part == PN.B)
			{
				area = layout.OE;
				skin.CC(canvas, area, OG.A, state);
			}
			else if (part == PN.C)
			{
				area = layout.PE;
				skin.CC(canvas, area, OG.B, state);
			}
			canvas.UB(hdc, area);
			MB.F(control.Handle, hdc);
		}
	}
}
