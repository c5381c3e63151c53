/*
 * Skins a TabControl by intercepting its window messages in KJ and drawing the tabs onto a skin
 * canvas that is then copied to the device context. Focus, mouse position, keyboard-cue flags and
 * up-down presence are tracked in fields from their messages and read later by DrawTabs and
 * DrawTab. A font handle mirrors the control's font: it is made when the window handle is created,
 * replaced on FontChanged and released when the handle goes away or on dispose.
 */
using System;
using System.Drawing;
using System.Runtime.ConstrainedExecution;
using System.Windows.Forms;

namespace A
{
	internal sealed class RF : OB, SB
	{
		public RF(TabControl tabControl) : base(tabControl)
		{
			this.hideAccelerators = true;
			this.hideFocus = false;
			this.tabControl = tabControl;
			this.tabControl.FontChanged += this.OnFontChanged;
		}

		protected override void KJ(ref Message m)
		{
			// When GJ is set, focus and mouse messages go straight to the base, so the focused and
			// mousePosition fields keep their last values.
			if (this.GJ)
			{
				int msg = m.Msg;
				if (msg == 7 || msg == 8 || msg == 512 || msg == 675)
				{
					base.KJ(ref m);
					return;
				}
			}
			switch (m.Msg)
			{
			case 15:
				this.OnPaint(ref m);
				return;
			case 5:
				this.OnSize(ref m);
				return;
			case 20:
				this.OnEraseBackground(ref m);
				return;
			case 792:
				this.OnPrintClient(ref m);
				return;
			case 7:
				this.OnSetFocus(ref m);
				return;
			case 8:
				this.OnKillFocus(ref m);
				return;
			case 512:
				this.OnMouseMove(ref m);
				return;
			case 675:
				this.OnMouseLeave(ref m);
				return;
			case 296:
				this.OnUpdateUIState(ref m);
				return;
			case 276:
				this.OnHScroll(ref m);
				return;
			default:
				base.KJ(ref m);
				return;
			}
		}

		private void OnPaint(ref Message m)
		{
			// Only the normal appearance is skinned; other appearances keep default painting.
			if (this.tabControl.Appearance != TabAppearance.Normal)
			{
				base.KJ(ref m);
			}
			else
			{
				// A non-zero WParam supplies a device context to draw into, so the paint-structure
				// path is skipped.
				if (m.WParam != IntPtr.Zero)
				{
					this.PaintTo(m.WParam);
				}
				else
				{
					MB.u paintStruct;
					IntPtr hdc = MB.A(m.HWnd, out paintStruct);
					RD clip = TJ.M(paintStruct.ek);
					// An empty clip draws nothing, but MB.qx still runs after MB.A either way.
					if (clip.J)
					{
						RD bounds = TJ.W(m.HWnd);
						UD canvas = this.skin.IB(bounds.SB);
						canvas.Y(clip);
						this.DrawTabs(canvas, bounds, clip);
						canvas.UB(hdc);
					}
					MB.qx(m.HWnd, ref paintStruct);
					// WL, when set, is told the repainted area after the paint structure is
					// closed.
					if (this.WL != null)
					{
						this.WL.G(clip);
					}
					if (this.ZL)
					{
						this.JL(ref m);
					}
				}
				m.Result = IntPtr.Zero;
			}
		}

		private void OnPrintClient(ref Message m)
		{
			IntPtr hdc = m.WParam;
			if (hdc != IntPtr.Zero)
			{
				this.PaintTo(hdc);
			}
			m.Result = IntPtr.Zero;
		}

		private void PaintTo(IntPtr hdc)
		{
			// Bounds is used as both area and clip, so the whole window is drawn, unlike OnPaint,
			// which limits drawing to the update rectangle.
			RD bounds = TJ.Y(this.IJ);
			UD canvas = this.skin.IB(bounds.SB);
			this.DrawTabs(canvas, bounds, bounds);
			canvas.UB(hdc, bounds);
			if (this.WL != null)
			{
				this.WL.G(bounds);
			}
		}

		private void OnEraseBackground(ref Message m)
		{
			// OnPaint covers everything for the normal appearance, so erasing is only drawn for
			// the other appearances; returning 1 reports the background handled in both cases.
			if (this.tabControl.Appearance != TabAppearance.Normal)
			{
				IntPtr hdc = m.WParam;
				MB.g clipBox;
				MB.D(hdc, out clipBox);
				RD clip = TJ.M(clipBox);
				if (clip.J)
				{
					UD canvas = this.skin.IB(clip.SB);
					this.skin.NC(canvas, clip, clip);
					canvas.UB(hdc, clip);
				}
			}
			m.Result = new IntPtr(1);
		}

		private void OnUpdateUIState(ref Message m)
		{
			// Action 1 sets the hide fields and action 2 clears them; flag bit 2 controls
			// hideAccelerators and bit 1 hideFocus. For example, action 2 with flags 3 clears
			// both.
			int action = TJ.K(m.WParam);
			int flags = TJ.L(m.WParam);
			if (action == 1)
			{
				if ((flags & 2) != 0)
				{
					this.hideAccelerators = true;
				}
				if ((flags & 1) != 0)
				{
					this.hideFocus = true;
				}
			}
			else if (action == 2)
			{
				if ((flags & 2) != 0)
				{
					this.hideAccelerators = false;
				}
				if ((flags & 1) != 0)
				{
					this.hideFocus = false;
				}
			}
			base.KJ(ref m);
		}

		private void OnSize(ref Message m)
		{
			base.KJ(ref m);
			// The up-down arrows can appear or vanish with a resize, so their presence is
			// rechecked after the base handles it.
			this.hasUpDown = this.HasUpDownControl();
		}

		private void OnSetFocus(ref Message m)
		{
			base.KJ(ref m);
			this.focused = true;
			// Only the selected tab is invalidated, since DrawTab draws the focus cue only there;
			// the range check skips this when nothing is selected.
			int selectedIndex = this.tabControl.SelectedIndex;
			if (selectedIndex >= 0 && selectedIndex < this.tabControl.TabCount)
			{
				this.tabControl.Invalidate(this.tabControl.GetTabRect(selectedIndex), false);
			}
		}

		private void OnHScroll(ref Message m)
		{
			this.AL();
			base.KJ(ref m);
		}

		private void OnKillFocus(ref Message m)
		{
			base.KJ(ref m);
			this.focused = false;
			int selectedIndex = this.tabControl.SelectedIndex;
			if (selectedIndex >= 0 && selectedIndex < this.tabControl.TabCount)
			{
				this.tabControl.Invalidate(this.tabControl.GetTabRect(selectedIndex), false);
			}
		}

		private void OnMouseMove(ref Message m)
		{
			this.mousePosition = TJ.H(m.LParam);
			base.KJ(ref m);
		}

		private void OnMouseLeave(ref Message m)
		{
			// A position above and left of the client area, so no tab tests as hovered afterwards.
			this.mousePosition = new SD(-1, -1);
			base.KJ(ref m);
		}

		Control SB.SK
		{
			get
			{
				return this.backgroundControl;
			}
			set
			{
				this.backgroundControl = value;
			}
		}

		public override object CJ
		{
			get
			{
				return this.skin;
			}
			set
			{
				// The cast means a skin that is not a CE throws InvalidCastException here.
				this.skin = (CE)value;
				base.CJ = value;
			}
		}

		public override bool FJ
		{
			get
			{
				return true;
			}
		}

		protected override void LJ(bool disposing)
		{
			// Detaching FontChanged stops the tab control from holding a reference to this object
			// after dispose.
			if (disposing && !this.EJ)
			{
				if (this.tabFont != null)
				{
					this.tabFont.Dispose();
				}
				this.tabControl.FontChanged -= this.OnFontChanged;
				this.skin = null;
				this.tabControl = null;
			}
			base.LJ(disposing);
		}

		private void DrawTabs(UD canvas, RD bounds, RD clip)
		{
			// Order: background from the chosen control, pane frame, the up-down strip, unselected
			// tabs that meet the clip, then the selected tab.
			RD display = RD.H(this.tabControl.DisplayRectangle);
			RD backgroundArea = RD.O(bounds, clip);
			Control backgroundSource = this.tabControl.Parent;
			// The custom background control is used only if its handle exists and MB.rg accepts
			// it; otherwise the parent supplies the background.
			if (this.backgroundControl != null && this.backgroundControl.IsHandleCreated && MB.rg(this.backgroundControl.Handle))
			{
				backgroundSource = this.backgroundControl;
			}
			this.TL(canvas, backgroundSource, bounds, backgroundArea);
			// The frame is the display rectangle moved out by 4 on the first and third coordinates
			// and by 2 and 4 on the second and fourth, swapped to 4 and 2 for bottom alignment.
			if (this.tabControl.Alignment != TabAlignment.Bottom)
			{
				this.skin.MC(canvas, new RD(display.IB - 4, display.KB - 2, display.LB + 4, display.MB + 4), VH.A, this.tabControl.Alignment);
			}
			else
			{
				this.skin.MC(canvas, new RD(display.IB - 4, display.KB - 4, display.LB + 4, display.MB + 2), VH.A, this.tabControl.Alignment);
			}
			bool enabled = this.tabControl.Enabled;
			// The strip of width 34 ending at bounds.LB, item height plus 4 tall, goes to canvas.Z
			// before any tab is drawn.
			if (this.hasUpDown)
			{
				canvas.Z(new RD(bounds.LB - 34, bounds.KB, bounds.LB, bounds.KB + this.tabControl.ItemSize.Height + 4));
			}
			int selectedIndex = this.tabControl.SelectedIndex;
			for (int i = 0; i < this.tabControl.TabCount; i++)
			{
				RD tabRect = RD.H(this.tabControl.GetTabRect(i));
				// Unselected tab rectangles shrink by one on their third and fourth coordinates
				// before the clip test.
				tabRect.LB--;
				tabRect.MB--;
				// The selected tab is skipped here and drawn last, so its enlarged rectangle lies
				// over its neighbours.
				if (tabRect.N(clip) && selectedIndex != i)
				{
					// Disabled outranks hover, so a disabled control never shows a hot tab.
					TH state = TH.A;
					if (!enabled)
					{
						state = TH.D;
					}
					else if (tabRect.M(this.mousePosition))
					{
						state = TH.B;
					}
					this.DrawTab(canvas, tabRect, i, state);
				}
			}
			if (selectedIndex >= 0 && selectedIndex < this.tabControl.TabCount)
			{
				this.DrawTab(canvas, RD.H(this.tabControl.GetTabRect(selectedIndex)), selectedIndex, TH.C);
			}
		}

		private void OnFontChanged(object sender, EventArgs e)
		{
			if (this.tabFont != null)
			{
				this.tabFont.Dispose();
				this.tabFont = null;
			}
			// The default font keeps tabFont null; the old handle is disposed first, so at most
			// one owned handle exists.
			if (this.tabControl.Font != Control.DefaultFont)
			{
				this.tabFont = new AG(this.tabControl.Font);
			}
		}

		private bool HasUpDownControl()
		{
			// Only single-line controls are checked, since multiline tabs wrap into rows instead
			// of scrolling.
			return !this.tabControl.Multiline && MB.D(this.IJ, IntPtr.Zero, "msctls_updown32", IntPtr.Zero) != IntPtr.Zero;
		}

		protected override void OJ(IntPtr handle)
		{
			base.OJ(handle);
			if (!this.GJ)
			{
				int style = TJ.D(handle, -16);
				style |= 64;
				TJ.G(handle, -16, style);
			}
			if (this.tabControl.Font != Control.DefaultFont)
			{
				this.tabFont = new AG(this.tabControl.Font);
			}
			this.focused = this.tabControl.Focused;
			this.hasUpDown = this.HasUpDownControl();
			this.AL();
		}

		/// <summary>
		/// OJ recreates the font handle if a new window handle is created.
		/// </summary>
		protected override void PJ(IntPtr handle)
		{
			base.PJ(handle);
			if (this.tabFont != null)
			{
				this.tabFont.Dispose();
				this.tabFont = null;
			}
			this.AL();
		}

		private void DrawTab(UD canvas, RD bounds, int index, TH state)
		{
			// Out-of-range indexes, including -1, draw nothing.
			if (index < 0 || index >= this.tabControl.TabCount)
			{
				return;
			}
			TabPage tabPage = this.tabControl.TabPages[index];
			RD tabRect = bounds;
			TabAlignment alignment = this.tabControl.Alignment;
			if (state != TH.C)
			{
				MG edge;
				// HB under 4 picks MG.F and LB past width minus 4 picks MG.G; with Width 200, a
				// tab whose LB is 198 gets MG.G.
				if (tabRect.HB < 4)
				{
					edge = MG.F;
				}
				else if (tabRect.LB > this.tabControl.Width - 4)
				{
					edge = MG.G;
				}
				else
				{
					edge = MG.E;
				}
				this.skin.LC(canvas, tabRect, edge, state, alignment);
			}
			else
			{
				// The selected tab grows by 2 on all sides for top and bottom, and on three sides
				// for left and right.
				if (alignment == TabAlignment.Top)
				{
					tabRect = new RD(bounds.IB - 2, bounds.KB - 2, bounds.LB + 2, bounds.MB + 2);
				}
				else if (alignment == TabAlignment.Bottom)
				{
					tabRect = new RD(bounds.IB - 2, bounds.KB - 2, bounds.LB + 2, bounds.MB + 2);
				}
				else if (alignment == TabAlignment.Left)
				{
					tabRect = new RD(bounds.IB - 2, bounds.KB - 2, bounds.LB, bounds.MB + 2);
				}
				else
				{
					tabRect = new RD(bounds.IB, bounds.KB - 2, bounds.LB + 2, bounds.MB + 2);
				}
				MG edge;
				if (tabRect.HB == 0)
				{
					edge = MG.F;
				}
				else if (tabRect.LB == this.tabControl.Width)
				{
					edge = MG.G;
				}
				else
				{
					edge = MG.E;
				}
				this.skin.LC(canvas, tabRect, edge, state, alignment);
			}
			RD textRect = tabRect;
			textRect.Q(0, 2);
			// Images are drawn only for top or bottom alignment with an image list and a
			// non-negative ImageIndex, and the text start moves past the image area.
			if (this.tabControl.ImageList != null && (alignment == TabAlignment.Top || alignment == TabAlignment.Bottom) && tabPage.ImageIndex >= 0)
			{
				Size imageSize = this.tabControl.ImageList.ImageSize;
				RD imageRect = new RD(Math.Max(imageSize.Width, imageSize.Height) + 4);
				textRect.IB += imageRect.TB;
				imageRect.LB += this.tabControl.Padding.X;
				MB.K(this.tabControl.ImageList.Handle, tabPage.ImageIndex, canvas.GC, bounds.HB + (imageRect.TB - imageSize.Width) / 2 + 2, bounds.JB + (bounds.UB - imageRect.UB) / 2 + 2, 0);
			}
			uint format = 33061U;
			if (!this.GJ && this.hideAccelerators)
			{
				format |= 1048576U;
			}
			this.skin.DC(canvas, tabPage.Text, textRect, this.tabFont, format);
			// The focus cue appears only on the selected tab while focused and not hidden.
			if (this.focused && !this.hideFocus && state == TH.C)
			{
				textRect.P(1, 1);
				this.skin.EC(canvas, tabPage.Text, textRect, this.tabFont, format);
			}
		}

		private const int TabMargin = 4;

		private TabControl tabControl;

		private Control backgroundControl;

		private CE skin;

		private AG tabFont;

		private SD mousePosition;

		private bool hideAccelerators;

		private bool hideFocus;

		private bool hasUpDown;

		private bool focused;
	}
}
