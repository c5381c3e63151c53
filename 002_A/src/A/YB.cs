/*
 * Draws and drives a window's scroll bars itself, on top of XB's subclassing. The frame geometry
 * comes from a JC (metrics) that holds one ZD per bar, and drawing is done through a YE renderer.
 * Non-client messages are handled in KJ: WM_NCCALCSIZE shrinks the client area using CK,
 * WM_NCPAINT draws the bars with BK, and hit testing, mouse moves and clicks update the hovered or
 * pressed part and redraw it with DrawPart. Pressing a part sends scroll messages through SM, and
 * timer 6503 keeps repeating them while the left button is held. The PB methods take scroll-info
 * calls meant for this window, keeping each bar's range, page and position in its ZD. TM reads the
 * window's initial values and registers the instance with ND, and PJ writes the values back before
 * ND.U unregisters it.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TelsaNex.OSSkin;

namespace A
{
	internal abstract class YB : XB, PB
	{
		/// <summary>
		/// Both bars start enabled; whether each one is shown is decided later by TM from the
		/// window style.
		/// </summary>
		public YB(IntPtr windowHandle, JC metrics) : base(windowHandle)
		{
			this.paintOnScroll = true;
			this.metrics = metrics;
			this.thumbDragged = false;
			this.verticalBar = metrics.JD;
			this.verticalBar.IE = true;
			this.horizontalBar = metrics.HD;
			this.horizontalBar.IE = true;
		}

		public override void BJ()
		{
			if (MB.rg(this.IJ))
			{
				this.LN();
			}
		}

		public override object CJ
		{
			get
			{
				return this.renderer;
			}
			set
			{
				this.renderer = (YE)value;
				base.CJ = value;
			}
		}

		public override void AJ()
		{
			ND.U(this);
			base.AJ();
		}

		/// <summary>
		/// Bar codes used across the PB methods: 0 horizontal, 1 vertical, 3 both; 2 is refused. An
		/// arrows value of 0 enables the bar, and any other value disables it.
		/// </summary>
		bool PB.SJ(IntPtr window, int bar, uint arrows)
		{
			if (bar == 2)
			{
				return false;
			}
			if (bar == 0 || bar == 3)
			{
				this.horizontalBar.IE = (arrows == 0U);
			}
			if (bar == 1 || bar == 3)
			{
				this.verticalBar.IE = (arrows == 0U);
			}
			return true;
		}

		/// <summary>
		/// For bar 0 or 1 the flag is set without comparing against the old value. For bar 3 each
		/// bar changes only if it differs. Any change calls LN() so that the frame is recalculated.
		/// </summary>
		bool PB.RJ(IntPtr window, int bar, bool show)
		{
			if (bar == 2)
			{
				return false;
			}
			bool changed = false;
			if (bar == 0 || (bar == 3 && show != this.horizontalBar.HE))
			{
				this.horizontalBar.HE = show;
				changed = true;
			}
			if (bar == 1 || (bar == 3 && show != this.verticalBar.HE))
			{
				this.verticalBar.HE = show;
				changed = true;
			}
			if (changed)
			{
				this.LN();
			}
			return true;
		}

		/// <summary>
		/// Any bar code other than 1, including 3, selects the horizontal bar. Range and page are
		/// kept and only the position is replaced; the return is XD as it stands after QD.
		/// </summary>
		int PB.TJ(IntPtr window, int bar, int position, bool redraw)
		{
			if (bar == 2)
			{
				return 0;
			}
			ZD scrollBar;
			if (bar == 1)
			{
				scrollBar = this.verticalBar;
			}
			else
			{
				scrollBar = this.horizontalBar;
			}
			scrollBar.QD(scrollBar.TD, scrollBar.UD, position, scrollBar.WD);
			if (redraw)
			{
				this.DrawPart(scrollBar, global::A.MN.D, IH.A);
			}
			return scrollBar.XD;
		}

		/// <summary>
		/// Each mask bit in info.z fills one group of fields, and fields not selected keep what the
		/// caller passed. For example, z = 5 fills D (bit 4) and aa/ab (bit 1).
		/// </summary>
		bool PB.UJ(IntPtr window, int bar, ref B info)
		{
			if (bar == 2)
			{
				return false;
			}
			ZD scrollBar;
			if (bar == 1)
			{
				scrollBar = this.verticalBar;
			}
			else
			{
				scrollBar = this.horizontalBar;
			}
			if ((info.z & 4U) != 0U)
			{
				info.D = scrollBar.XD;
			}
			if ((info.z & 2U) != 0U)
			{
				info.C = scrollBar.WD;
			}
			if ((info.z & 16U) != 0U)
			{
				info.E = scrollBar.YD;
			}
			if ((info.z & 1U) != 0U)
			{
				info.aa = scrollBar.TD;
				info.ab = scrollBar.UD;
			}
			return true;
		}

		/// <summary>
		/// Fields not selected by the mask keep the bar's current values, so a caller can change
		/// the page alone. Redrawing is skipped while SM is sending with paint false (paintOnScroll
		/// cleared) and when the bar is hidden.
		/// </summary>
		int PB.VJ(IntPtr window, int bar, ref B info, bool redraw)
		{
			if (bar == 2)
			{
				return 0;
			}
			ZD scrollBar;
			if (bar == 1)
			{
				scrollBar = this.verticalBar;
			}
			else
			{
				scrollBar = this.horizontalBar;
			}
			int position = scrollBar.XD;
			int minimum = scrollBar.TD;
			int maximum = scrollBar.UD;
			int page = scrollBar.WD;
			if ((info.z & 4U) != 0U)
			{
				position = info.D;
			}
			if ((info.z & 2U) != 0U)
			{
				page = info.C;
			}
			if ((info.z & 1U) != 0U)
			{
				minimum = info.aa;
				maximum = info.ab;
			}
			scrollBar.QD(minimum, maximum, position, page);
			if (redraw && this.paintOnScroll && scrollBar.HE)
			{
				this.DrawPart(scrollBar, global::A.MN.D, IH.A);
			}
			this.NK(scrollBar);
			return scrollBar.XD;
		}

		/// <summary>
		/// Message 163 is routed to the left-press handler just like 161, so a quick second click
		/// counts as another press.
		/// </summary>
		protected override void KJ(ref XB.VB message)
		{
			switch (message.gz)
			{
			case 10:
				this.OnEnable(ref message);
				return;
			case 131:
				this.OnNcCalcSize(ref message);
				return;
			case 132:
				this.OnNcHitTest(ref message);
				return;
			case 133:
				this.OnNcPaint(ref message);
				return;
			case 160:
				this.OnNcMouseMove(ref message);
				return;
			case 161:
				this.OnNcLeftButtonDown(ref message);
				return;
			case 162:
				this.OnNcLeftButtonUp(ref message);
				return;
			case 163:
				this.OnNcLeftButtonDown(ref message);
				return;
			case 164:
				this.OnNcRightButtonDown(ref message);
				return;
			case 165:
				this.OnNcRightButtonUp(ref message);
				return;
			case 275:
				this.OnTimer(ref message);
				return;
			case 512:
				this.OnMouseMove(ref message);
				return;
			case 513:
				this.OnLeftButtonDown(ref message);
				return;
			case 514:
				this.OnLeftButtonUp(ref message);
				return;
			case 674:
				this.OnNcMouseLeave(ref message);
				return;
			default:
				base.KJ(ref message);
				return;
			}
		}

		/// <summary>
		/// When RD.F holds for the metrics' GD and LD rectangles, painting is left to the original
		/// procedure.
		/// </summary>
		private void OnNcPaint(ref XB.VB message)
		{
			if (RD.F(this.metrics.GD, this.metrics.LD))
			{
				this.JL(ref message);
				return;
			}
			IntPtr dc = MB.A(message.A, IntPtr.Zero, 3U);
			RD windowBounds = TJ.V(message.A);
			RD clientBounds = TJ.X(message.A);
			// Both rectangles are moved by the negative window origin, making them
			// window-relative. For example, a window at (100,50) with its client at (110,80) gives
			// a client origin of (10,30).
			clientBounds.U(-windowBounds.HB, -windowBounds.JB);
			windowBounds.U(-windowBounds.HB, -windowBounds.JB);
			UD canvas = this.renderer.IB(windowBounds.SB);
			MB.J(dc, clientBounds.IB, clientBounds.KB, clientBounds.LB, clientBounds.MB);
			this.BK(canvas, windowBounds, IntPtr.Zero);
			canvas.UB(dc);
			MB.ro(dc, IntPtr.Zero);
			MB.F(message.A, dc);
			message.D = IntPtr.Zero;
		}

		/// <summary>
		/// The first rectangle is turned into a zero-based size, CK computes the client area inside
		/// it, and the result is shifted back to the proposed origin.
		/// </summary>
		private void OnNcCalcSize(ref XB.VB message)
		{
			MB.o parameters = default(MB.o);
			// With wParam zero lParam holds only the first rectangle.
			if (message.C != IntPtr.Zero)
				parameters = (MB.o)Marshal.PtrToStructure(message.B, typeof(MB.o));
			else
				parameters.A = (MB.g)Marshal.PtrToStructure(message.B, typeof(MB.g));
			RD proposed = TJ.M(parameters.A);
			RD size = new RD(proposed.TB, proposed.UB);
			RD client = size;
			this.CK(size, ref client);
			// Example: with the proposed rectangle at (100,50), a client returned by CK at (0,0)
			// ends up at (100,50).
			client.U(proposed.HB, proposed.JB);
			parameters.A = TJ.N(client);
			if (message.C != IntPtr.Zero)
				Marshal.StructureToPtr(parameters, message.B, false);
			else
				Marshal.StructureToPtr(parameters.A, message.B, false);
			message.D = message.C != IntPtr.Zero ? new IntPtr(1536) : IntPtr.Zero;
		}

		/// <summary>
		/// JK arms timer 6503 with InitialRepeatDelay; each tick re-arms it with RepeatInterval and
		/// repeats the active part's scroll. Once the left-button flag is cleared, the tick only
		/// calls MB.A with the timer id and sends nothing.
		/// </summary>
		private void OnTimer(ref XB.VB message)
		{
			int timerId = message.C.ToInt32();
			if (timerId != ScrollTimerId)
			{
				base.KJ(ref message);
				return;
			}
			if ((this.mouseButtons & XB.WB.B) == XB.WB.A)
			{
				MB.A(message.A, new UIntPtr(6503u));
				return;
			}
			MB.G(message.A, new UIntPtr(6503u), RepeatInterval, IntPtr.Zero);
			if (this.activeBar != null)
			{
				this.SM(this.activeBar, this.activePart, true);
			}
		}

		/// <summary>
		/// wParam non-zero means enabled; both bars take that state and the frame is redrawn at
		/// once through NL.
		/// </summary>
		private void OnEnable(ref XB.VB message)
		{
			base.KJ(ref message);
			bool enabled = message.C != IntPtr.Zero;
			this.verticalBar.IE = enabled;
			this.horizontalBar.IE = enabled;
			this.NL();
		}

		/// <summary>
		/// The code from metrics.ED is returned directly, and default processing is not run, so the
		/// window's own hit testing is replaced.
		/// </summary>
		private void OnNcHitTest(ref XB.VB message)
		{
			SD point = TJ.R(message.A, TJ.H(message.B));
			this.EK(point, out this.hitTestCode);
			message.D = new IntPtr(this.hitTestCode);
		}

		private void OnNcMouseMove(ref XB.VB message)
		{
			SD point = TJ.R(message.A, TJ.H(message.B));
			int hitTest = message.C.ToInt32();
			if (hitTest == 0)
			{
				hitTest = this.metrics.ED(point);
			}
			// Only the first move after a leave calls LK and registers tracking with flags 18.
			// OnNcMouseLeave clears trackingMouseLeave, so the next move registers again.
			if (!this.trackingMouseLeave)
			{
				this.LK(point, this.mouseButtons, hitTest);
				MB.s tracking = default(MB.s);
				tracking.A = (uint)Marshal.SizeOf(typeof(MB.s));
				tracking.ei = message.A;
				tracking.B = 18u;
				tracking.C = 0u;
				MB.A(ref tracking);
				this.trackingMouseLeave = true;
			}
			this.IK(point, this.mouseButtons, hitTest);
		}

		private void OnNcLeftButtonDown(ref XB.VB message)
		{
			SD point = TJ.R(message.A, TJ.H(message.B));
			int hitTest = message.C.ToInt32();
			if (hitTest == 0)
			{
				hitTest = this.metrics.ED(point);
			}
			this.mouseButtons |= XB.WB.B;
			this.JK(point, XB.WB.B, hitTest);
		}

		/// <summary>
		/// Unlike the press handlers, a zero hit-test code is passed on unchanged.
		/// </summary>
		private void OnNcLeftButtonUp(ref XB.VB message)
		{
			SD point = TJ.R(message.A, TJ.H(message.B));
			int hitTest = message.C.ToInt32();
			this.mouseButtons &= ~XB.WB.B;
			this.KK(point, XB.WB.B, hitTest);
		}

		private void OnNcRightButtonDown(ref XB.VB message)
		{
			SD point = TJ.R(message.A, TJ.H(message.B));
			int hitTest = message.C.ToInt32();
			if (hitTest == 0)
			{
				hitTest = this.metrics.ED(point);
			}
			this.mouseButtons |= XB.WB.C;
			this.JK(point, XB.WB.C, hitTest);
		}

		private void OnNcRightButtonUp(ref XB.VB message)
		{
			SD point = TJ.R(message.A, TJ.H(message.B));
			int hitTest = message.C.ToInt32();
			this.mouseButtons &= ~XB.WB.C;
			this.KK(point, XB.WB.C, hitTest);
		}

		private void OnNcMouseLeave(ref XB.VB message)
		{
			this.trackingMouseLeave = false;
			this.MK();
		}

		/// <summary>
		/// Thumb dragging and release are driven from client-area moves and releases, through FK
		/// and HK, as well as from non-client ones.
		/// </summary>
		private void OnMouseMove(ref XB.VB message)
		{
			base.KJ(ref message);
			SD point = TJ.H(message.B);
			this.FK(point, this.mouseButtons);
		}

		private void OnLeftButtonDown(ref XB.VB message)
		{
			base.KJ(ref message);
			SD point = TJ.H(message.B);
			this.mouseButtons |= XB.WB.B;
			this.GK(point, XB.WB.B);
		}

		private void OnLeftButtonUp(ref XB.VB message)
		{
			base.KJ(ref message);
			SD point = TJ.H(message.B);
			this.mouseButtons &= ~XB.WB.B;
			this.HK(point, XB.WB.B);
		}

		/// <summary>
		/// The bars are released only on the first explicit dispose; base.LJ then unsubclasses.
		/// </summary>
		protected override void LJ(bool disposing)
		{
			if (disposing && !this.EJ)
			{
				ND.U(this);
				this.renderer = null;
				this.horizontalBar = null;
				this.verticalBar = null;
			}
			base.LJ(disposing);
		}

		protected override void OJ(IntPtr window)
		{
			base.OJ(window);
			this.TM(this);
		}

		/// <summary>
		/// Bars that are shown get their skinned range, page and position written back with mask 23
		/// (1|2|4|16). Clearing initialized makes the next activation read them again in TM.
		/// </summary>
		protected override void PJ(IntPtr window)
		{
			base.PJ(window);
			B info = default(B);
			info.A = (uint)Marshal.SizeOf(typeof(B));
			ND.U(this);
			this.initialized = false;
			if (this.verticalBar.HE)
			{
				info.z = 23U;
				info.aa = this.verticalBar.TD;
				info.ab = this.verticalBar.UD;
				info.C = this.verticalBar.WD;
				info.D = this.verticalBar.XD;
				MB.A(this.IJ, 1, ref info, false);
			}
			if (this.horizontalBar.HE)
			{
				info.z = 23U;
				info.aa = this.horizontalBar.TD;
				info.ab = this.horizontalBar.UD;
				info.C = this.horizontalBar.WD;
				info.D = this.horizontalBar.XD;
				MB.A(this.IJ, 0, ref info, false);
			}
		}

		/// <summary>
		/// Handlers of the change event run before initialized is cleared, so the next TM call
		/// reloads bar state from the window.
		/// </summary>
		protected override void NJ()
		{
			base.NJ();
			this.initialized = false;
		}

		/// <summary>
		/// Each visible bar is drawn as five pieces, all in one state. Part KD is drawn unless KD.I
		/// is set, and RK picks the LG.A variant.
		/// </summary>
		protected virtual void BK(UD canvas, RD bounds, IntPtr dc)
		{
			int style = TJ.D(this.IJ, -16);
			// Style bit 134217728 at index -16 selects the disabled state IH.D for every piece.
			bool enabled = (style & 134217728) == 0;
			if (this.verticalBar.HE)
			{
				IH state = enabled ? IH.A : IH.D;
				this.renderer.UC(canvas, this.verticalBar.ZD, EG.A, state);
				this.renderer.UC(canvas, this.verticalBar.AE, EG.B, state);
				this.renderer.UC(canvas, this.verticalBar.DE, EG.E, state);
				this.renderer.UC(canvas, this.verticalBar.EE, EG.F, state);
				this.renderer.UC(canvas, this.verticalBar.BE, EG.C, state);
			}
			if (this.horizontalBar.HE)
			{
				IH state2 = enabled ? IH.A : IH.D;
				this.renderer.VC(canvas, this.horizontalBar.ZD, EG.A, state2);
				this.renderer.VC(canvas, this.horizontalBar.AE, EG.B, state2);
				this.renderer.VC(canvas, this.horizontalBar.DE, EG.E, state2);
				this.renderer.VC(canvas, this.horizontalBar.EE, EG.F, state2);
				this.renderer.VC(canvas, this.horizontalBar.BE, EG.C, state2);
			}
			if (!this.metrics.KD.I)
			{
				if (this.RK)
				{
					this.renderer.WC(canvas, this.metrics.KD, LG.A);
					return;
				}
				this.renderer.WC(canvas, this.metrics.KD);
			}
		}

		/// <summary>
		/// DK first copies the renderer's XC and YC into the metrics, so the layout from DD uses
		/// the current renderer.
		/// </summary>
		protected virtual void CK(RD bounds, ref RD client)
		{
			this.DK(this.metrics);
			this.metrics.DD(bounds);
			client = this.metrics.LD;
		}

		protected virtual void DK(JC target)
		{
			TJ.D(this.IJ, -16);
			target.MD = this.renderer.XC;
			target.ND = this.renderer.YC;
		}

		protected virtual void EK(SD point, out int hitTest)
		{
			hitTest = this.metrics.ED(point);
		}

		/// <summary>
		/// Acts only while a press on the thumb (part D) is tracked and the left button alone is
		/// held. Moves pass paint false to SM, so VJ does not redraw over the thumb that is drawn
		/// here in the pressed state.
		/// </summary>
		protected virtual void FK(SD point, XB.WB buttons)
		{
			if (this.tracking && this.mouseButtons == XB.WB.B && this.activePart == global::A.MN.D)
			{
				this.thumbDragged = true;
				this.activeBar.RD(SD.H(point, SD.D(this.dragOffset)));
				this.SM(this.activeBar, global::A.MN.D, false);
				this.DrawPart(this.activeBar, global::A.MN.D, IH.C);
			}
		}

		protected virtual void GK(SD point, XB.WB buttons)
		{
		}

		/// <summary>
		/// Clearing thumbDragged before the final SM makes the release of a thumb drag send code 4
		/// with the last YD.
		/// </summary>
		protected virtual void HK(SD point, XB.WB buttons)
		{
			if (this.tracking && buttons == XB.WB.B)
			{
				this.DrawPart(this.activeBar, this.activePart, IH.B);
				this.tracking = false;
				this.thumbDragged = false;
				this.dragOffset = SD.J;
				if (this.PK)
				{
					MB.qw();
				}
				if (this.activePart == global::A.MN.D)
				{
					this.SM(this.activeBar, global::A.MN.D, true);
				}
			}
		}

		/// <summary>
		/// Hit code 7 selects the vertical bar and 6 the horizontal; leaving both redraws the last
		/// part normally and clears the selection. The hovered part is recomputed only when no
		/// button is held.
		/// </summary>
		protected virtual void IK(SD point, XB.WB buttons, int hitTest)
		{
			if (hitTest == 7)
			{
				this.activeBar = this.verticalBar;
			}
			else if (hitTest == 6)
			{
				this.activeBar = this.horizontalBar;
			}
			else
			{
				if (this.activeBar != null)
				{
					this.DrawPart(this.activeBar, this.activePart, IH.A);
					this.activeBar = null;
					this.activePart = global::A.MN.A;
				}
				return;
			}
			if (buttons == XB.WB.A)
			{
				MN part = this.activeBar.ED(point);
				if (part != this.activePart)
				{
					this.DrawPart(this.activeBar, this.activePart, IH.A);
					this.DrawPart(this.activeBar, part, IH.B);
					this.activePart = part;
				}
			}
		}

		/// <summary>
		/// Only left presses start tracking. The pressed part is drawn and scrolled once at once,
		/// and arrows and track parts then arm the repeat timer; the thumb instead waits for FK
		/// moves.
		/// </summary>
		protected virtual void JK(SD point, XB.WB buttons, int hitTest)
		{
			if (buttons == XB.WB.B)
			{
				if (hitTest == 7)
				{
					this.activeBar = this.verticalBar;
				}
				else if (hitTest == 6)
				{
					this.activeBar = this.horizontalBar;
				}
				else
				{
					this.activeBar = null;
				}
				if (this.activeBar != null)
				{
					this.activePart = this.activeBar.ED(point);
					this.DrawPart(this.activeBar, this.activePart, IH.C);
					this.SM(this.activeBar, this.activePart, true);
					// The offset ties the cursor to the thumb's BE.OB at press time, and FK reuses
					// it for every move of the drag.
					this.dragOffset = SD.H(point, SD.D(this.activeBar.BE.OB));
					this.tracking = true;
					if (this.PK)
					{
						MB.F(this.IJ);
					}
					if (this.activePart != global::A.MN.D)
					{
						MB.G(this.IJ, new UIntPtr(6503u), InitialRepeatDelay, IntPtr.Zero);
					}
				}
			}
		}

		protected virtual void KK(SD point, XB.WB buttons, int hitTest)
		{
		}

		protected virtual void LK(SD point, XB.WB buttons, int hitTest)
		{
		}

		/// <summary>
		/// While a press is tracked, the pressed part keeps its look even after the mouse leaves.
		/// </summary>
		protected virtual void MK()
		{
			if (!this.tracking)
			{
				if (this.activeBar != null)
				{
					this.DrawPart(this.activeBar, this.activePart, IH.A);
				}
				this.activePart = global::A.MN.A;
			}
		}

		protected virtual void NK(ZD scrollBar)
		{
		}

		public override void AL()
		{
			if (this.HJ)
			{
				MB.B(this.IJ, IntPtr.Zero, IntPtr.Zero, 1093U);
			}
		}

		public override void BL()
		{
			if (this.HJ)
			{
				MB.B(this.IJ, IntPtr.Zero, IntPtr.Zero, 1349U);
			}
		}

		/// <summary>
		/// A two-unit frame is filled as four strips: full-width top and bottom, and left and right
		/// strips between them, so no corner is painted twice.
		/// </summary>
		protected void QM(UD canvas, RD bounds, WD brush)
		{
			OJ border = new OJ(2);
			canvas.KB(new RD(bounds.IB, bounds.KB, bounds.LB, bounds.KB + border.L), brush);
			canvas.KB(new RD(bounds.IB, bounds.KB + border.L, bounds.IB + border.K, bounds.MB - border.N), brush);
			canvas.KB(new RD(bounds.LB - border.M, bounds.KB + border.L, bounds.LB, bounds.MB - border.N), brush);
			canvas.KB(new RD(bounds.IB, bounds.MB - border.N, bounds.LB, bounds.MB), brush);
		}

		/// <summary>
		/// The client rectangle goes to MB.J only when it has a positive TB and UB; an empty client
		/// skips that call.
		/// </summary>
		protected void NL()
		{
			IntPtr dc = MB.A(this.IJ, IntPtr.Zero, 19U);
			RD client = this.metrics.LD;
			if (client.TB > 0 && client.UB > 0)
			{
				MB.J(dc, client.IB, client.KB, client.LB, client.MB);
			}
			UD canvas = this.renderer.IB(this.metrics.GD.SB);
			this.BK(canvas, this.metrics.GD, IntPtr.Zero);
			canvas.UB(dc);
			MB.ro(dc, IntPtr.Zero);
			MB.F(this.IJ, dc);
		}

		/// <summary>
		/// Nothing is drawn for part A or for a bar that is disabled or hidden. Only the rectangle
		/// of the part that was drawn is copied to the device context.
		/// </summary>
		private void DrawPart(ZD scrollBar, MN part, IH state)
		{
			if (part == global::A.MN.A || !scrollBar.IE || !scrollBar.HE)
			{
				return;
			}
			IntPtr dc = MB.A(this.IJ, IntPtr.Zero, 19U);
			RD area = TJ.V(this.IJ);
			UD canvas = this.renderer.IB(area.SB);
			if (scrollBar.SD == global::A.LN.B)
			{
				switch (part)
				{
				case global::A.MN.B:
					area = this.verticalBar.ZD;
					this.renderer.UC(canvas, area, EG.A, state);
					break;
				case global::A.MN.C:
					area = this.verticalBar.AE;
					this.renderer.UC(canvas, area, EG.B, state);
					break;
				// For the thumb, the track pieces are drawn normal and the thumb in the given
				// state.
				case global::A.MN.D:
					area = this.verticalBar.CE;
					this.renderer.UC(canvas, this.verticalBar.DE, EG.E, IH.A);
					this.renderer.UC(canvas, this.verticalBar.EE, EG.F, IH.A);
					this.renderer.UC(canvas, this.verticalBar.BE, EG.C, state);
					break;
				// For either track part, the two track pieces take the state and the thumb is
				// drawn normal.
				case global::A.MN.E:
				case global::A.MN.F:
					area = this.verticalBar.CE;
					this.renderer.UC(canvas, this.verticalBar.DE, EG.E, state);
					this.renderer.UC(canvas, this.verticalBar.EE, EG.F, state);
					this.renderer.UC(canvas, this.verticalBar.BE, EG.C, IH.A);
					break;
				}
			}
			else
			{
				switch (part)
				{
				case global::A.MN.B:
					area = this.horizontalBar.ZD;
					this.renderer.VC(canvas, area, EG.A, state);
					break;
				case global::A.MN.C:
					area = this.horizontalBar.AE;
					this.renderer.VC(canvas, area, EG.B, state);
					break;
				case global::A.MN.D:
					area = this.horizontalBar.CE;
					this.renderer.VC(canvas, this.horizontalBar.DE, EG.E, IH.A);
					this.renderer.VC(canvas, this.horizontalBar.EE, EG.F, IH.A);
					this.renderer.VC(canvas, this.horizontalBar.BE, EG.C, state);
					break;
				case global::A.MN.E:
				case global::A.MN.F:
					area = this.horizontalBar.CE;
					this.renderer.VC(canvas, this.horizontalBar.DE, EG.E, state);
					this.renderer.VC(canvas, this.horizontalBar.EE, EG.F, state);
					this.renderer.VC(canvas, this.horizontalBar.BE, EG.C, IH.A);
					break;
				}
			}
			canvas.UB(dc, area);
			MB.F(this.IJ, dc);
		}

		/// <summary>
		/// Sends message 277 for a bar whose SD is LN.B and 276 otherwise. The codes are 0 and 1
		/// for parts B and C, 2 and 3 for E and F, and 4 or 5 for the thumb. paintOnScroll and
		/// sendingScroll hold only during this call.
		/// </summary>
		public void SM(ZD scrollBar, MN part, bool paint)
		{
			this.paintOnScroll = paint;
			this.sendingScroll = true;
			switch (part)
			{
			case global::A.MN.B:
				if (scrollBar.SD == global::A.LN.B)
				{
					MB.B(this.IJ, 277U, 0, IntPtr.Zero);
				}
				else
				{
					MB.B(this.IJ, 276U, 0, IntPtr.Zero);
				}
				break;
			case global::A.MN.C:
				if (scrollBar.SD == global::A.LN.B)
				{
					MB.B(this.IJ, 277U, 1, IntPtr.Zero);
				}
				else
				{
					MB.B(this.IJ, 276U, 1, IntPtr.Zero);
				}
				break;
			case global::A.MN.D:
				if (scrollBar.SD == global::A.LN.B)
				{
					if (!this.thumbDragged)
					{
						// YD goes in the high word: with YD 40 the value is 4 + 40 × 65536 =
						// 2621444.
						MB.B(this.IJ, 277U, 4 + scrollBar.YD * 65536, IntPtr.Zero);
					}
					else
					{
						MB.B(this.IJ, 277U, 5 + scrollBar.YD * 65536, IntPtr.Zero);
					}
				}
				else if (!this.thumbDragged)
				{
					MB.B(this.IJ, 276U, 4 + scrollBar.YD * 65536, IntPtr.Zero);
				}
				else
				{
					MB.B(this.IJ, 276U, 5 + scrollBar.YD * 65536, IntPtr.Zero);
				}
				break;
			case global::A.MN.E:
				if (scrollBar.SD == global::A.LN.B)
				{
					MB.B(this.IJ, 277U, 2, IntPtr.Zero);
				}
				else
				{
					MB.B(this.IJ, 276U, 2, IntPtr.Zero);
				}
				break;
			case global::A.MN.F:
				if (scrollBar.SD == global::A.LN.B)
				{
					MB.B(this.IJ, 277U, 3, IntPtr.Zero);
				}
				else
				{
					MB.B(this.IJ, 276U, 3, IntPtr.Zero);
				}
				break;
			}
			// Every part except the thumb is followed by code 8.
			if (part != global::A.MN.D)
			{
				if (scrollBar.SD == global::A.LN.B)
				{
					MB.B(this.IJ, 277U, 8, IntPtr.Zero);
				}
				else
				{
					MB.B(this.IJ, 276U, 8, IntPtr.Zero);
				}
			}
			this.paintOnScroll = true;
			this.sendingScroll = false;
		}

		/// <summary>
		/// Reads each bar with mask 23 only once; visibility comes from style bits 2097152
		/// (vertical) and 1048576 (horizontal). It then registers with ND.T until PJ or NJ clears
		/// initialized.
		/// </summary>
		public void TM(PB owner)
		{
			if (!this.initialized)
			{
				B info = default(B);
				info.A = (uint)Marshal.SizeOf(typeof(B));
				int style = TJ.D(this.IJ, -16);
				info.z = 23U;
				MB.A(this.IJ, 1, ref info);
				this.verticalBar.QD(info.aa, info.ab, info.D, info.C);
				this.verticalBar.HE = !((style & 2097152) == 0);
				info.z = 23U;
				MB.A(this.IJ, 0, ref info);
				this.horizontalBar.QD(info.aa, info.ab, info.D, info.C);
				this.horizontalBar.HE = !((style & 1048576) == 0);
				ND.T(this);
				this.initialized = true;
			}
		}

		protected virtual bool PK
		{
			get
			{
				return true;
			}
		}

		protected virtual bool RK
		{
			get
			{
				return false;
			}
		}

		protected JC VM
		{
			get
			{
				return this.metrics;
			}
		}

		protected w WM
		{
			get
			{
				return this.verticalBar;
			}
		}

		protected HL XM
		{
			get
			{
				return this.horizontalBar;
			}
		}

		protected bool YM
		{
			get
			{
				return this.tracking;
			}
		}

		protected bool ZM
		{
			get
			{
				return this.sendingScroll;
			}
		}

		/// <summary>
		/// Timer id shared by JK, which starts the timer, and OnTimer, which keeps it running.
		/// </summary>
		private const int ScrollTimerId = 6503;

		private const int InitialRepeatDelay = 250;

		private const int RepeatInterval = 60;

		private YE renderer;

		private JC metrics;

		private HL horizontalBar;

		private w verticalBar;

		private ZD activeBar;

		private MN activePart;

		private XB.WB mouseButtons;

		private SD dragOffset;

		private bool initialized;

		private bool tracking;

		private bool sendingScroll;

		private bool trackingMouseLeave;

		private bool paintOnScroll;

		private bool thumbDragged;

		private int hitTestCode;
	}
}
