/*
 * Skins a WinForms DateTimePicker by intercepting its window messages: it draws the frame and the
 * drop-down button through the scheme, tracks the button's hover and press state, and swaps the
 * calendar colors for scheme colors. KJ routes each message to a Wm handler, and most handlers let
 * base.KJ run first and then repaint the button area. The layout is built lazily on the first
 * paint, and its hasNonClientArea result decides whether the button is drawn over the client area
 * or the window frame. OJ and PJ apply and restore the calendar colors, and the up-down child
 * handle is announced once found through RF.
 */
using System;
using System.Windows.Forms;

namespace A
{
	internal sealed class LF : OB, KF, TB
	{
		private const int BorderSize = 2;
		/// <summary>
		/// Subtracted from the IB or HB edge of a copy of layout.NE before filling or invalidating,
		/// so those areas reach 6 pixels past the glyph rectangle.
		/// </summary>
		private const int ButtonOffset = 6;
		private const int ButtonMargin = 2;

		private DateTimePicker picker;

		private AF scheme;
		private DF layout;
		/// <summary>
		/// EN.B is set by mouse moves and EN.C while pressed; GetButtonState turns these bits into
		/// the AH value the scheme draws.
		/// </summary>
		private EN buttonState = EN.A;
		/// <summary>
		/// Last part reported by layout.ED under the mouse; KN.C is the part treated as the button,
		/// KN.A means none.
		/// </summary>
		private KN hotPart = KN.A;
		/// <summary>
		/// The five calendar colors read in the constructor, kept in that order so
		/// RestoreCalendarColors can write back exactly what the control had.
		/// </summary>
		private System.Drawing.Color[] calendarColors;
		private IntPtr upDownHandle = IntPtr.Zero;
		/// <summary>
		/// Set by UpdateLayout when the client and window rectangle sizes differ, so the button and
		/// frame are painted in the non-client area.
		/// </summary>
		private bool hasNonClientArea = false;
		/// <summary>
		/// Lets UpdateLayout run once, on the first paint or non-client paint; later resizes only
		/// go through WmSize.
		/// </summary>
		private bool layoutReady = false;
		private bool tracking = false;

		public LF(DateTimePicker control): base(control)
		{
			picker = control;
			layout = new DF();
			calendarColors = new System.Drawing.Color[5];
			calendarColors[0] = picker.CalendarForeColor;
			calendarColors[1] = picker.CalendarMonthBackground;
			calendarColors[2] = picker.CalendarTitleBackColor;
			calendarColors[3] = picker.CalendarTitleForeColor;
			calendarColors[4] = picker.CalendarTrailingForeColor;
		}

		/// <summary>
		/// While GJ is true, focus and mouse messages go straight to base.KJ, so buttonState and
		/// hotPart are not updated for them; all other messages still reach their handlers.
		/// </summary>
		protected override void KJ(ref Message message)
		{
			if(GJ)
				switch(message.Msg)
				{
				case 7:
				case 8:
				case 512:
				case 513:
				case 514:
				case 515:
				case 675:
					base.KJ(ref message);
					return;
				}

			switch(message.Msg)
			{
			case 15:
				this.WmPaint(ref message);
				break;

			case 20:
				this.WmEraseBackground(ref message);
				break;

			case 792:
				this.WmPrintClient(ref message);
				break;

			case 5:
				this.WmSize(ref message);
				break;

			case 7:
				this.WmSetFocus(ref message);
				break;

			case 32:
				this.WmSetCursor(ref message);
				break;

			case 8:
				this.WmKillFocus(ref message);
				break;

			case 512:
				this.WmMouseMove(ref message);
				break;

			case 675:
				this.WmMouseLeave(ref message);
				break;

			case 514:
				this.WmMouseUp(ref message);
				break;

			case 513:
				this.WmMouseDown(ref message);
				break;

			// A double-click is handled as a second press so the button shows as pressed again.
			case 515:
				this.WmMouseDown(ref message);
				break;

			case 133:
				this.WmNcPaint(ref message);
				break;

			case 528:
				this.WmParentNotify(ref message);
				break;

			default:
				base.KJ(ref message);
				break;
			}
		}

		/// <summary>
		/// Default painting runs first and the button is drawn over it afterwards.
		/// </summary>
		private void WmPaint(ref Message message)
		{
			base.KJ(ref message);

			if(!layoutReady)
				this.UpdateLayout();

			if(hasNonClientArea)
				this.PaintNonClientButton(System.IntPtr.Zero);
			else
				this.PaintClient(System.IntPtr.Zero);
		}

		/// <summary>
		/// The result of 1 reports the background as erased, so the layout.GD fill here replaces
		/// default erasing; MB.re on the window picks which of two scheme brushes is used.
		/// </summary>
		private void WmEraseBackground(ref Message message)
		{
			IntPtr hdc = message.WParam;
			MB.g rect = TJ.N(layout.GD);
			if(MB.re(message.HWnd))
				MB.A(hdc, ref rect, scheme.MB.H);
			else
				MB.A(hdc, ref rect, scheme.YD.H);

			message.Result = new IntPtr(1);
		}

		/// <summary>
		/// A zero DC draws nothing but still returns zero.
		/// </summary>
		private void WmPrintClient(ref Message message)
		{
			IntPtr hdc = message.WParam;
			if(hdc != IntPtr.Zero)
			{
				if(hasNonClientArea)
					this.PaintNonClientButton(hdc);
				else
					this.PaintClient(hdc);
			}

			message.Result = IntPtr.Zero;
		}

		private void WmNcPaint(ref Message message)
		{
			if(!layoutReady)
				this.UpdateLayout();

			// Without a non-client area the default frame painting is kept by passing the message
			// to base.KJ.
			if(hasNonClientArea)
			{
				IntPtr hdc = MB.A(message.HWnd, IntPtr.Zero, 3u);
				RD windowRect = TJ.W(message.HWnd);
				UD graphics = scheme.IB(windowRect.SB);
				graphics.V(hdc);

				RD inner = windowRect;
				inner.Q(2);
				// inner is the window rectangle adjusted by Q(2); it is passed to MB.J only while
				// its TB and UB stay positive, so a very small window skips that call.
				if(inner.TB > 0 && inner.UB > 0)
					MB.J(hdc, inner.IB, inner.KB, inner.LB, inner.MB);

				scheme.IC(graphics, windowRect, ZG.A);
				graphics.W(hdc);

				MB.ro(hdc, IntPtr.Zero);
				MB.F(message.HWnd, hdc);

				message.Result = IntPtr.Zero;
			}
			else
				base.KJ(ref message);
		}

		private void WmParentNotify(ref Message message)
		{
			base.KJ(ref message);

			// The upDownHandle check stops the child search and the RF event once a handle is
			// known.
			if(TJ.K(message.WParam) == 1 && upDownHandle == IntPtr.Zero)
			{
				upDownHandle = MB.D(message.HWnd, IntPtr.Zero, "msctls_updown32", IntPtr.Zero);
				
				if(upDownHandle != IntPtr.Zero)
					OnUpDownCreated(this, new OK(upDownHandle));
			}
		}

		private void WmSize(ref Message message)
		{
			// The layout is resized before base handling so any repaint triggered by it uses the
			// new size.
			layout.DD(new RD(TJ.H(message.LParam)));
			base.KJ(ref message);
		}

		private void WmMouseMove(ref Message message)
		{
			base.KJ(ref message);
			InvalidateButton();

			// With ShowUpDown there is no drop-down button, so only the invalidation above takes
			// place.
			if(!picker.ShowUpDown)
			{
				SD point = TJ.H(message.LParam);

				KN part = layout.ED(point);
				// Only the cleared state is promoted to hover, so a pressed bit set earlier is
				// kept.
				if(buttonState == EN.A) buttonState = EN.B;
				if(!tracking)
				{
					// PL is called once per hover; WmMouseLeave clears tracking so the next move
					// calls it again.
					PL(2u);
					tracking = true;
				}
					
				// The hover look is drawn only when the mouse enters the button; other part
				// changes just record hotPart and rely on the invalidation.
				if(part != hotPart)
				{
					if(part == KN.C) DrawButton(AH.B);
					hotPart = part;
				}
			}
		}

		private void WmMouseDown(ref Message message)
		{
			base.KJ(ref message);
			InvalidateButton();

			if(!picker.ShowUpDown)
			{
				SD point = TJ.H(message.LParam);

				hotPart = layout.ED(point);
				if(hotPart == KN.C)
				{
					if(FK.S)
					{
						buttonState |= EN.C;
						DrawButton(AH.C);
					}
					else
					{
						// Pressed is recorded only if the left mouse button is actually held;
						// otherwise every state bit is cleared.
						if((System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.Left) != 0) 
							buttonState |= EN.C;
						else
							buttonState = EN.A;
					
						DrawButton((buttonState == EN.C ? AH.C : AH.A));
					}
				}
			}
		}

		private void WmMouseUp(ref Message message)
		{
			base.KJ(ref message);
			InvalidateButton();

			if(!picker.ShowUpDown)
			{
				SD point = TJ.H(message.LParam);

				hotPart = layout.ED(point);
				if(hotPart == KN.C)
				{
					// Only a release over the button clears the pressed bit; releasing elsewhere
					// leaves it for WmMouseLeave.
					buttonState &= ~EN.C;
					DrawButton(AH.A);
				}
			}
		}
		
		private void WmMouseLeave(ref Message message)
		{
			base.KJ(ref message);
			
			if(!picker.ShowUpDown)
			{
				buttonState = EN.A;
				tracking = false;
				DrawButton(AH.A);
				hotPart = KN.A;
			}
		}

		private void WmSetCursor(ref Message message)
		{
			base.KJ(ref message);
			if(hasNonClientArea && hotPart == KN.C)
				this.InvalidateButton();
		}

		private void WmSetFocus(ref Message message)
		{
			base.KJ(ref message);
			InvalidateButton();
		}

		private void WmKillFocus(ref Message message)
		{
			base.KJ(ref message);
			InvalidateButton();
		}

		/// <summary>
		/// The setter casts to AF before base sees the value, so a scheme of another type throws
		/// InvalidCastException and nothing is stored.
		/// </summary>
		public override object CJ
		{
			get
			{
				return scheme;
			}
			set
			{
				scheme = (AF)value;
				base.CJ = value;
			}
		}

		public override void BJ()
		{
			base.BJ();
			// Colors are reapplied only when DJ is true after base.BJ has run.
			if(DJ)
			{
				if(hasNonClientArea) ML();
				this.ApplyCalendarColors();
				MB.A(IJ, 0x0015, 0, 0);
			}
		}

		void TB.TK()
		{
			this.ApplyCalendarColors();
		}

		void TB.UK()
		{
			this.RestoreCalendarColors();
		}

		public event NK RF;

		public IntPtr FL
		{
			get
			{
				return upDownHandle;
			}
		}

		/// <summary>
		/// References are dropped only on the first explicit dispose, guarded by EJ.
		/// </summary>
		protected override void LJ(bool disposing)
		{
			if(disposing && !EJ)
			{
				RF = null;
				calendarColors = null;
				scheme = null;
				picker = null;
			}

			base.LJ(disposing);
		}

		protected override void OJ(IntPtr handle)
		{
			base.OJ(handle);

			// The up-down child may already exist at handle creation; otherwise WmParentNotify
			// finds it later.
			upDownHandle = MB.D(handle, IntPtr.Zero, "msctls_updown32", IntPtr.Zero);			
			if(upDownHandle != IntPtr.Zero)
				OnUpDownCreated(this, new OK(upDownHandle));			
			
			this.ApplyCalendarColors();
			if(FK.W)
				QL(false);

			MB.A(IJ, 0x0015, 0, 0);
			MB.B(handle, IntPtr.Zero, IntPtr.Zero, 1029);
		}

		protected override void PJ(IntPtr handle)
		{
			base.PJ(handle);
			this.RestoreCalendarColors();

			if(FK.W)
				QL(true);

			MB.B(handle, IntPtr.Zero, IntPtr.Zero, 1029);
		}

		/// <summary>
		/// Example: with ShowUpDown false and a scroll bar width of 17, ME becomes 17 (0 when
		/// ShowUpDown is true), and LE takes scheme.EE only when the frame is not painted in the
		/// non-client area.
		/// </summary>
		private void UpdateLayout()
		{
			RD clientRect = TJ.Y(IJ);
			RD windowRect = TJ.W(IJ);

			hasNonClientArea = clientRect.SB != windowRect.SB;

			layout.ME = (!picker.ShowUpDown ? System.Windows.Forms.SystemInformation.VerticalScrollBarWidth : 0);
			layout.LE = (!hasNonClientArea ?  scheme.EE : 0);
			layout.DD(clientRect);

			layoutReady = true;
		}

		private void ApplyCalendarColors()
		{
			// Only colors that were system colors at construction are replaced, each mapped
			// through the scheme by its KnownColor; explicit colors stay. Any exception is
			// swallowed, leaving colors set before it in place.
			if(scheme.TB)
			{
				try
				{
					if(calendarColors[0].IsSystemColor)
						picker.CalendarForeColor = ((GC)scheme).JB(calendarColors[0].ToKnownColor()).V();

					if(calendarColors[1].IsSystemColor)
						picker.CalendarMonthBackground = ((GC)scheme).JB(calendarColors[1].ToKnownColor()).V();

					if(calendarColors[2].IsSystemColor)
						picker.CalendarTitleBackColor = ((GC)scheme).JB(calendarColors[2].ToKnownColor()).V();

					if(calendarColors[3].IsSystemColor)
						picker.CalendarTitleForeColor = ((GC)scheme).JB(calendarColors[3].ToKnownColor()).V();

					if(calendarColors[4].IsSystemColor)
						picker.CalendarTrailingForeColor = ((GC)scheme).JB(calendarColors[4].ToKnownColor()).V();
				}
				catch
				{
				}
			}
		}

		private void RestoreCalendarColors()
		{
			if(scheme.TB)
			{
				try
				{
					picker.CalendarForeColor = calendarColors[0];
					picker.CalendarMonthBackground = calendarColors[1];
					picker.CalendarTitleBackColor = calendarColors[2];
					picker.CalendarTitleForeColor = calendarColors[3];
					picker.CalendarTrailingForeColor = calendarColors[4];
				}
				catch
				{
				}				
			}
		}

		private void OnUpDownCreated(object sender, OK e)
		{
			if(RF != null) RF(sender, e);
		}

		/// <summary>
		/// The non-client case invalidates layout.NE widened by ButtonOffset; the client case uses
		/// layout.LD adjusted by Q(1, 1) after calling MB.C.
		/// </summary>
		private void InvalidateButton()
		{
			MB.g area;
			if(hasNonClientArea)
			{
				RD button = layout.NE;
				button.IB -= ButtonOffset;
				area = TJ.N(button);
			}
			else
			{
				MB.C(IJ, IntPtr.Zero);
				RD button = layout.LD;
				button.Q(1, 1);
				area = TJ.N(button);
			}
			MB.rd(IJ, ref area, false);
		}

		/// <summary>
		/// A zero dc makes the method get its own DC and release it at the end; a DC passed in
		/// stays the caller's.
		/// </summary>
		private void PaintClient(IntPtr dc)
		{
			IntPtr hdc = dc;
			if(hdc == IntPtr.Zero)
				hdc = MB.D(IJ);

			UD graphics = scheme.IB(layout.GD.SB);

			MB.J(hdc, layout.LD.IB, layout.LD.KB, layout.LD.LB, layout.LD.MB);
			AH state = GetButtonState();
			scheme.IC(graphics, layout.GD, (state == AH.D) ? ZG.B : ZG.A);

			if(!picker.ShowUpDown)
			{
				// The button background is filled twice: once inside NE adjusted by Q(2), then
				// again with HB moved by ButtonOffset.
				WD brush = (state != AH.D) ? scheme.MB : scheme.LB;
				RD button = layout.NE;
				button.Q(2);
				graphics.KB(button, brush);
				button.HB -= ButtonOffset;
				graphics.KB(button, brush);
				scheme.XD(graphics, layout.NE, state);
			}

			graphics.UB(hdc);

			MB.ro(hdc, IntPtr.Zero);

			if(dc == IntPtr.Zero)
				MB.F(IJ, hdc);
		}

		/// <summary>
		/// With ShowUpDown nothing is drawn, but a DC fetched here is still released.
		/// </summary>
		private void PaintNonClientButton(IntPtr dc)
		{
			IntPtr hdc = dc;
			if(hdc == IntPtr.Zero)
				hdc = MB.D(IJ);

			if(!picker.ShowUpDown)
			{
				UD graphics = scheme.IB(layout.GD.SB);
				graphics.V(hdc);

				AH state = GetButtonState();
				WD brush = (state != AH.D) ? scheme.MB : scheme.LB;
				RD button = layout.NE;
				button.IB -= ButtonOffset;
				graphics.KB(button, brush);

				RD glyph = layout.NE;
				scheme.XD(graphics, glyph, state);
				graphics.W(hdc);
			}

			if(dc == IntPtr.Zero)
				MB.F(IJ, hdc);
		}

		/// <summary>
		/// Draws at once outside WM_PAINT and always gets and releases its own DC, so the new state
		/// shows without waiting for the invalidation.
		/// </summary>
		private void DrawButton(AH state)
		{
			IntPtr hdc = MB.D(IJ);
			UD graphics = scheme.IB(layout.GD.SB);
			graphics.V(hdc);

			WD brush = (state != AH.D) ? scheme.MB : scheme.LB;
			if(hasNonClientArea)
			{
				RD button = layout.NE;
				button.IB -= ButtonOffset;
				graphics.KB(button, brush);
				button.IB += ButtonOffset;
			}
			else
			{
				RD button = layout.NE;
				button.Q(2);
				graphics.KB(button, brush);
				button.HB -= ButtonOffset;
				graphics.KB(button, brush);
			}

			scheme.XD(graphics, layout.NE, state);
			graphics.W(hdc);

			MB.F(IJ, hdc);
		}

		/// <summary>
		/// Priority is disabled, then pressed, then hover; for example buttonState B|C gives AH.C.
		/// </summary>
		private AH GetButtonState()
		{
			if(!picker.Enabled) return AH.D;
			if((buttonState & EN.C) != 0) return AH.C;
			if((buttonState & EN.B) != 0) return AH.B;
			return AH.A;
		}
	}
}
