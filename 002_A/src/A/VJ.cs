/*
 * Skins a TabPage by taking over background erase, WM_PRINTCLIENT and message 14592 in KJ, all
 * drawn through EN. EN paints the skin's tab body for Control-colored pages, a skin-mapped or
 * plain fill otherwise, and then any BackgroundImage. The back color is applied on handle attach
 * and restored on detach through OJ and PJ, and also through the TB members. DK fills the frame
 * layout from the page's scroll styles and border style, and BK draws the border before the base
 * drawing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelsaNex.OSSkin;

namespace A
{
	internal sealed class VJ : RB, TB
	{
		private const int GWL_STYLE = -16;
		private const int WS_VSCROLL = 2097152;
		private const int WS_HSCROLL = 1048576;

		private System.Windows.Forms.TabPage _tabPage;
		private UI _skin;
		private System.Drawing.Color _originalBackColor;

		public VJ(System.Windows.Forms.TabPage tabPage) : base(tabPage, new TC())
		{
			this._tabPage = tabPage;
			this._originalBackColor = this._tabPage.BackColor;
		}

		protected override void KJ(ref System.Windows.Forms.Message m)
		{
			switch (m.Msg)
			{
				case 20: // WM_ERASEBKGND
					this.OnEraseBackground(ref m);
					break;
				case 792: // WM_PRINTCLIENT
					this.OnPrintClient(ref m);
					break;
				case 14592:
					this.OnRender(ref m);
					break;
				default:
					base.KJ(ref m);
					break;
			}
		}

		private void OnRender(ref System.Windows.Forms.Message m)
		{
			// LParam carries a GCHandle. A target that is not a UN draws nothing, but the message
			// still reports 1.
			System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)m.LParam;
			UN data = handle.Target as UN;
			if (data != null)
				this.FN(data);

			m.Result = new IntPtr(1);
		}
		private void OnPrintClient(ref System.Windows.Forms.Message m)
		{
			if (this.XL && m.WParam != IntPtr.Zero)
			{
				// Draws the whole client area into the device context in WParam and returns zero.
				// Otherwise default handling runs.
				this.PaintTo(m.WParam);
				m.Result = IntPtr.Zero;
			}
			else
				base.KJ(ref m);
		}
		private void PaintTo(IntPtr hdc)
		{
			// EN receives the full client area as both its bounds and its clip here.
			RD bounds = TJ.Y(this.IJ);
			UD graphics = this._skin.IB(bounds.SB);
			this.EN(graphics, bounds, bounds);
			graphics.UB(hdc, bounds);
		}
		private void OnEraseBackground(ref System.Windows.Forms.Message m)
		{
			if (this.XL && m.WParam != IntPtr.Zero)
			{
				IntPtr wParam = m.WParam;
				MB.g rect = default(MB.g);
				// MB.D fills rect from the device context in WParam. Drawing happens only when
				// clipBounds.J holds, yet the message reports 1 either way, so default erase is
				// skipped.
				MB.D(wParam, out rect);
				RD clipBounds = TJ.M(rect);
				if (clipBounds.J)
				{
					RD clientBounds = TJ.Y(m.HWnd);
					UD graphics = this._skin.IB(clientBounds.SB);
					// Y receives the clip before EN draws, and UB copies back only clipBounds.
					graphics.Y(clipBounds);
					this.EN(graphics, clientBounds, clipBounds);
					graphics.UB(wParam, clipBounds);
				}

				m.Result = new IntPtr(1);
			}
			else
				base.KJ(ref m);
		}
		public override object CJ
		{
			get { return this._skin;  }
			set { this._skin = (UI)value; base.CJ = value; }
		}

		public override void BJ()
		{
			base.BJ();
			if (this.DJ)
				this.ApplyBackColor();
		}

		void TB.TK()
		{
			this.ApplyBackColor();
		}

		void TB.UK()
		{
			this.RestoreBackColor();
		}

		protected override void LJ(bool disposing)
		{
			if (disposing && !this.EJ)
			{
				this._tabPage = null;
				this._skin = null;
			}
			base.LJ(disposing);
		}

		internal void EN(UD graphics, RD bounds, RD clipBounds)
		{
			// Pages colored Control, or colors for which OC.Y holds, get the skin's tab body for
			// the parent TabControl's alignment, or Top when the parent is not a TabControl.
			// Colors with FB set are looked up in the skin, and anything else is filled as is.
			OC color = new OC(this._tabPage.BackColor);
			if (color.GB == KnownColor.Control || color.Y)
			{
				TabControl tabControl = this._tabPage.Parent as TabControl;
				if (tabControl != null)
					this._skin.LE(graphics, bounds, clipBounds, UH.A, tabControl.Alignment);
				else
					this._skin.LE(graphics, bounds, clipBounds, UH.A, TabAlignment.Top);
			}
			else if (color.FB)
				graphics.KB(clipBounds, ((GC)this._skin).KB(color.GB));
			else
				graphics.KB(clipBounds, color);
			 
			// The image is drawn over the fill inside DisplayRectangle, with that rectangle's OB
			// as the last argument.
			if (this._tabPage.BackgroundImage != null)
			{
				RD size = RD.H(this._tabPage.DisplayRectangle);
				this.UL(graphics, size, clipBounds, size.OB);
			}
		}
		/// <summary>
		/// Handles message 14592. When XL holds it draws straight into data.G with data.I as the
		/// clip. Otherwise it sends WM_PRINTCLIENT to the page with data.G.GC as the device context
		/// and 4 as lParam.
		/// </summary>
		internal void FN(UN data)
		{
			if (this.XL)
			{
				RD bounds = TJ.Y(this.IJ);
				this.EN(data.G, bounds, data.I);
			}
			else
				MB.C(this.IJ, 792U, data.G.GC, new IntPtr(4));
		}

		/// <summary>
		/// Changes only a page whose saved color is a system color, and only while XL is false and
		/// the skin's TB holds. The new color is the skin's mapping of that known color, and any
		/// exception leaves the color as it was.
		/// </summary>
		private void ApplyBackColor()
		{
			try
			{
				if (!this.XL && this._skin.TB && this._originalBackColor.IsSystemColor)
					this._tabPage.BackColor = ((GC)this._skin).JB(this._originalBackColor.ToKnownColor()).V();
			}
			catch{}
		}

		/// <summary>
		/// Checks the same three conditions as ApplyBackColor, so only a color it could have
		/// changed is put back.
		/// </summary>
		private void RestoreBackColor()
		{
			try
			{
				if (!this.XL && this._skin.TB && this._originalBackColor.IsSystemColor)
					this._tabPage.BackColor = this._originalBackColor;
			}
			catch{}
		}

		protected override void OJ(IntPtr handle)
		{
			base.OJ(handle);
			this.ApplyBackColor();
			this.OL();
		}

		protected override void PJ(IntPtr handle)
		{
			base.PJ(handle);
			this.RestoreBackColor();
			this.OL();
		}

		protected override void NK(ZD args)
		{
			if (this.ZM)
				this.AL();

			base.NK(args);
		}

		protected override void DK(JC layout)
		{
			base.DK(layout);
			// The page's own window style decides which scroll bars YJ reserves room for. The
			// border width follows BorderStyle and is 0 for None.
			int style = TJ.D(this.IJ, GWL_STYLE);
			layout.JD.HE = (style & WS_VSCROLL) != 0;
			layout.HD.HE = (style & WS_HSCROLL) != 0;
			if (this._tabPage.BorderStyle == BorderStyle.FixedSingle)
				layout.OD = SystemInformation.BorderSize.Width;
			else if (this._tabPage.BorderStyle == BorderStyle.Fixed3D)
				layout.OD = SystemInformation.Border3DSize.Width;
			else
				layout.OD = 0;
		}

		protected override void BK(UD graphics, RD bounds, IntPtr hdc)
		{
			if (this._tabPage.BorderStyle != BorderStyle.None)
				this._skin.IC(graphics, bounds, this._tabPage.BorderStyle);

			base.BK(graphics, bounds, hdc);
		}
	}
}
