/*
 * Paints a RadioButton itself through a KI skin, handling its paint, mouse, focus and UI-state
 * messages. KJ sends each message to a handler. While GJ is set, focus, mouse and message 243 go
 * straight to base instead. The mouse handlers keep mouseState and the focus handlers keep
 * focused. Paint combines these with Enabled and Checked into an LH state, then draws the
 * background, the check glyph or button face, any image, the text and the focus cue. For Flat and
 * Popup styles under a skin with OB set, painting goes to JL instead. In that case the
 * FlatAppearance colors are swapped for skin colors and saved for restoring. An AG copy of the
 * font follows FontChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelsaNex.OSSkin;

namespace A
{
	internal sealed class VC : OB, SB
	{
		private const uint WM_CHANGEUISTATE = 295u;

		private const int UIS_SET = 1;

		private const int UIS_CLEAR = 2;

		private const int UISF_HIDEFOCUS = 1;

		private const int UISF_HIDEACCEL = 2;

		private RadioButton radioButton;

		private Control backgroundHost;

		private KI skin;

		private EN mouseState;

		private AG font;

		private Color savedBorderColor;

		private Color savedMouseDownBackColor;

		private Color savedMouseOverBackColor;

		private Color savedCheckedBackColor;

		private bool hideAccelerators;

		private bool hideFocus;

		private bool uiStateQueried;

		private bool focused;

		private bool trackingMouse;

		public VC(RadioButton target) : base(target)
		{
			// Accelerators start hidden and focus cues start shown, until a UI-state message or
			// ShowAccelerators changes them.
			hideAccelerators = true;
			hideFocus = false;
			radioButton = target;
			// This handler is removed again in LJ.
			radioButton.FontChanged += OnFontChanged;
		}

		protected override void KJ(ref Message m)
		{
			if (GJ)
			{
				switch (m.Msg)
				{
				case 7:
				case 8:
				case 243:
				case 512:
				case 513:
				case 514:
				case 515:
				case 675:
					base.KJ(ref m);
					return;
				}
			}
			switch (m.Msg)
			{
			case 15:
				OnPaint(ref m);
				return;
			case 20:
				OnEraseBackground(ref m);
				return;
			case 3:
				OnMove(ref m);
				return;
			case 7:
				OnSetFocus(ref m);
				return;
			case 8:
				OnKillFocus(ref m);
				return;
			case 512:
				OnMouseMove(ref m);
				return;
			case 514:
				OnMouseUp(ref m);
				return;
			case 513:
				OnMouseDown(ref m);
				return;
			case 515:
				OnMouseDown(ref m);
				return;
			case 675:
				OnMouseLeave(ref m);
				return;
			case 792:
				OnPrintClient(ref m);
				return;
			case 296:
				OnUpdateUIState(ref m);
				return;
			}
			base.KJ(ref m);
		}

		private void OnPaint(ref Message m)
		{
			// Flat-skinned buttons are painted by JL. Otherwise a nonzero wParam is taken as a DC
			// to paint straight into.
			if (IsFlatSkinned())
			{
				JL(ref m);
			}
			else if (m.WParam != System.IntPtr.Zero)
			{
				PaintTo(m.WParam);
			}
			else
			{
				MB.u paintStruct;
				System.IntPtr hdc = MB.A(m.HWnd, out paintStruct);
				RD clip = TJ.M(paintStruct.ek);
				if (clip.J)
				{
					RD bounds = TJ.Y(m.HWnd);
					UD canvas = skin.IB(bounds.SB);
					canvas.Y(clip);
					this.Paint(canvas, bounds, clip);
					canvas.UB(hdc, clip);
				}
				MB.qx(m.HWnd, ref paintStruct);
				// After the paint, WL, if present, receives the clip, and JL also runs when ZL is
				// true.
				if (WL != null)
				{
					WL.G(clip);
				}
				if (ZL)
				{
					JL(ref m);
				}
			}
			m.Result = System.IntPtr.Zero;
		}

		private void OnPrintClient(ref Message m)
		{
			System.IntPtr wParam = m.WParam;
			if (wParam != System.IntPtr.Zero)
			{
				PaintTo(wParam);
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
			m.Result = new System.IntPtr(1);
		}

		private void OnMove(ref Message m)
		{
			base.KJ(ref m);
			this.AL();
		}

		private void OnUpdateUIState(ref Message m)
		{
			// TJ.K and TJ.L split wParam into an action and flags. UIS_SET turns the named hide
			// flags on, UIS_CLEAR turns them off, and any other action changes nothing. Base
			// always sees the message.
			int action = TJ.K(m.WParam);
			int flags = TJ.L(m.WParam);
			if (action == UIS_SET)
			{
				if ((flags & UISF_HIDEACCEL) != 0)
				{
					hideAccelerators = true;
				}
				if ((flags & UISF_HIDEFOCUS) != 0)
				{
					hideFocus = true;
				}
			}
			else if (action == UIS_CLEAR)
			{
				if ((flags & UISF_HIDEACCEL) != 0)
				{
					hideAccelerators = false;
				}
				if ((flags & UISF_HIDEFOCUS) != 0)
				{
					hideFocus = false;
				}
			}
			base.KJ(ref m);
		}

		private void OnSetFocus(ref Message m)
		{
			base.KJ(ref m);
			focused = true;
		}

		private void OnKillFocus(ref Message m)
		{
			base.KJ(ref m);
			focused = false;
		}

		private void OnMouseMove(ref Message m)
		{
			base.KJ(ref m);
			// AL runs only on the first move after a leave. If bit 1 of wParam is already set
			// then, EN.C is added as well.
			if (mouseState == EN.A)
			{
				mouseState = EN.B;
				if ((m.WParam.ToInt32() & 1) != 0)
				{
					mouseState |= EN.C;
				}
				this.AL();
			}
			if (!trackingMouse)
			{
				// PL(2u) runs once per entry, because OnMouseLeave clears trackingMouse.
				PL(2u);
				trackingMouse = true;
			}
		}

		private void OnMouseDown(ref Message m)
		{
			mouseState |= EN.C;
			this.AL();
			base.KJ(ref m);
		}

		private void OnMouseUp(ref Message m)
		{
			// Only the EN.C flag is cleared, so a release over the button leaves EN.B set for
			// Paint.
			mouseState &= ~EN.C;
			this.AL();
			base.KJ(ref m);
		}

		private void OnMouseLeave(ref Message m)
		{
			base.KJ(ref m);
			mouseState = EN.A;
			trackingMouse = false;
			this.AL();
		}

		public override object CJ
		{
			get
			{
				return skin;
			}
			set
			{
				skin = (KI)value;
				base.CJ = value;
				if (this.DJ)
				{
					ApplyFlatColors();
				}
			}
		}

		Control SB.SK
		{
			get
			{
				return backgroundHost;
			}
			set
			{
				backgroundHost = value;
			}
		}

		protected override void LJ(bool disposing)
		{
			if (disposing && !this.EJ)
			{
				if (font != null)
				{
					font.Dispose();
				}
				radioButton.FontChanged -= OnFontChanged;
				skin = null;
				radioButton = null;
				backgroundHost = null;
			}
			base.LJ(disposing);
		}

		private void Paint(UD canvas, RD bounds, RD clip)
		{
			LH state;
			if (!radioButton.Enabled)
			{
				state = LH.D;
			}
			else if ((mouseState & EN.C) != 0)
			{
				state = LH.C;
			}
			else if ((mouseState & EN.B) != 0)
			{
				state = LH.B;
			}
			else
			{
				state = LH.A;
			}
			if (radioButton.Checked)
			{
				// A checked button moves the state four steps up. For example, a hovered state of
				// LH.B becomes LH.B plus 4.
				state += 4;
			}
			OC backColor = new OC(radioButton.BackColor);
			// A transparent or Control-colored background is drawn by TL from the parent.
			// backgroundHost replaces the parent only when its handle exists and MB.rg holds for
			// it.
			if (backColor.Y || backColor.GB == KnownColor.Control)
			{
				Control background = radioButton.Parent;
				if (backgroundHost != null && backgroundHost.IsHandleCreated && MB.rg(backgroundHost.Handle))
				{
					background = backgroundHost;
				}
				this.TL(canvas, background, bounds, clip);
			}
			else if (backColor.FB)
			{
				canvas.KB(clip, ((GC)skin).KB(backColor.GB));
			}
			else
			{
				canvas.KB(clip, backColor);
			}
			if (radioButton.BackgroundImage != null)
			{
				this.UL(canvas, bounds, clip, SD.J);
			}
			RD content = bounds;
			Padding padding = radioButton.Padding;
			// Padding.All is -1 when the sides differ, so in that case each side is applied
			// separately, and zero padding leaves content unchanged.
			if (padding.All != 0)
			{
				if (padding.All > 0)
				{
					content.Q(padding.All);
				}
				else
				{
					content.Q(padding.Left, padding.Top, padding.Right, padding.Bottom);
				}
			}
			RD labelArea = content;
			// Text flags start at 8208. AutoEllipsis adds 32768, and UseMnemonic off adds 2048.
			// Otherwise, when GJ is false and ShowAccelerators returns false, 1048576 is added.
			uint flags = 8208u;
			if (radioButton.AutoEllipsis)
			{
				flags |= 32768u;
			}
			if (!radioButton.UseMnemonic)
			{
				flags |= 2048u;
			}
			else if (!GJ)
			{
				flags |= (uint)((!this.ShowAccelerators()) ? 1048576 : 0);
			}
			if (radioButton.Appearance == Appearance.Normal)
			{
				switch (radioButton.CheckAlign)
				{
				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft:
					// The label area gives up the glyph size plus 2 on the CheckAlign side. For
					// example, an FC.Width of 13 with MiddleLeft moves IB by 15. MiddleCenter
					// leaves the area unchanged.
					labelArea.IB += skin.FC.Width + 2;
					break;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					labelArea.LB -= skin.FC.Width + 2;
					break;
				case ContentAlignment.TopCenter:
					labelArea.KB += skin.FC.Height + 2;
					break;
				case ContentAlignment.BottomCenter:
					labelArea.MB -= skin.FC.Height + 2;
					break;
				}
			}
			OC foreColor = new OC(radioButton.ForeColor);
			RD textArea = labelArea;
			if (radioButton.Appearance == Appearance.Normal)
			{
				skin.GE(canvas, content, radioButton.CheckAlign, state);
			}
			else
			{
				skin.CC(canvas, bounds, state);
			}
			if (radioButton.Image != null)
			{
				// II.G places the image and narrows textArea through ref, and its return value
				// adds more flags. With no image, only alignment flags from II.K are added.
				flags |= II.G(canvas, radioButton.Image, RD.H(labelArea), radioButton.ImageAlign, radioButton.Text, font, radioButton.TextAlign, ref textArea, radioButton.TextImageRelation, radioButton.Enabled);
			}
			else
			{
				flags |= II.K(radioButton.TextAlign);
			}
			// A text edge that reaches or passes the matching bounds edge is pulled 2 inside it.
			if (textArea.IB <= bounds.IB)
			{
				textArea.IB += 2;
			}
			if (textArea.LB >= bounds.LB)
			{
				textArea.LB -= 2;
			}
			if (textArea.KB <= bounds.KB)
			{
				textArea.KB += 2;
			}
			if (textArea.MB >= bounds.MB)
			{
				textArea.MB -= 2;
			}
			skin.DC(canvas, radioButton.Text, textArea, font, flags, foreColor, state);
			// The focus cue is drawn over the text only while focused and hideFocus is false.
			if (focused && !hideFocus)
			{
				skin.EC(canvas, radioButton.Text, textArea, font, flags);
			}
		}

		private void OnFontChanged(object sender, EventArgs e)
		{
			if (font != null)
			{
				font.Dispose();
				font = null;
			}
			// font stays null while the button uses Control.DefaultFont, and any earlier copy has
			// been disposed already.
			if (radioButton.Font != Control.DefaultFont)
			{
				font = new AG(radioButton.Font);
			}
		}

		private bool ShowAccelerators()
		{
			// The first call clears both hide flags and returns true if the system underlines
			// access keys. Otherwise it sends WM_CHANGEUISTATE with both hide flags set to the
			// window from MB.E and returns hideAccelerators. Later calls only return that field.
			if (!uiStateQueried)
			{
				if (SystemInformation.MenuAccessKeysUnderlined)
				{
					hideAccelerators = false;
					hideFocus = false;
					uiStateQueried = true;
					return true;
				}
				System.IntPtr hWnd = MB.E(this.IJ, 2u);
				uiStateQueried = true;
				MB.C(hWnd, WM_CHANGEUISTATE, TJ.I(UIS_SET, UISF_HIDEFOCUS | UISF_HIDEACCEL), System.IntPtr.Zero);
			}
			return !hideAccelerators;
		}

		private bool IsFlatSkinned()
		{
			// FlatStyle values below Standard are Flat and Popup.
			return skin.OB && radioButton.FlatStyle < FlatStyle.Standard;
		}

		protected override void OJ(System.IntPtr handle)
		{
			base.OJ(handle);
			if (radioButton.Font != Control.DefaultFont)
			{
				font = new AG(radioButton.Font);
			}
			// focused is read from the control here because focus messages from before attach were
			// never seen.
			focused = radioButton.Focused;
			ApplyFlatColors();
			this.AL();
		}

		protected override void PJ(System.IntPtr handle)
		{
			base.PJ(handle);
			if (font != null)
			{
				font.Dispose();
				font = null;
			}
			RestoreFlatColors();
			this.AL();
		}

		private void ApplyFlatColors()
		{
			if (IsFlatSkinned() && skin.TB)
			{
				// All four colors are saved, but only the system colors among them are replaced,
				// each by the skin's version of the same known color.
				savedBorderColor = radioButton.FlatAppearance.BorderColor;
				savedCheckedBackColor = radioButton.FlatAppearance.CheckedBackColor;
				savedMouseDownBackColor = radioButton.FlatAppearance.MouseDownBackColor;
				savedMouseOverBackColor = radioButton.FlatAppearance.MouseOverBackColor;
				if (savedBorderColor.IsSystemColor)
				{
					radioButton.FlatAppearance.BorderColor = ((GC)skin).JB(savedBorderColor.ToKnownColor()).V();
				}
				if (savedCheckedBackColor.IsSystemColor)
				{
					radioButton.FlatAppearance.CheckedBackColor = ((GC)skin).JB(savedCheckedBackColor.ToKnownColor()).V();
				}
				if (savedMouseDownBackColor.IsSystemColor)
				{
					radioButton.FlatAppearance.MouseDownBackColor = ((GC)skin).JB(savedMouseDownBackColor.ToKnownColor()).V();
				}
				if (savedMouseOverBackColor.IsSystemColor)
				{
					radioButton.FlatAppearance.MouseOverBackColor = ((GC)skin).JB(savedMouseOverBackColor.ToKnownColor()).V();
				}
			}
		}

		private void RestoreFlatColors()
		{
			if (IsFlatSkinned() && skin.TB)
			{
				radioButton.FlatAppearance.BorderColor = savedBorderColor;
				radioButton.FlatAppearance.CheckedBackColor = savedCheckedBackColor;
				radioButton.FlatAppearance.MouseDownBackColor = savedMouseDownBackColor;
				radioButton.FlatAppearance.MouseOverBackColor = savedMouseOverBackColor;
			}
		}
	}
}
