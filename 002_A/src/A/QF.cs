/*
 * Skins a TextBoxBase: it answers two color messages by setting DC colors and returning a brush,
 * draws the border by BorderStyle, and decides scroll bar visibility. DK sets the border width and
 * drawClientBorder, which WmPaint and BK read to draw a FixedSingle border either over the client
 * area or in the frame. The highlight flag, set through FT, forces scheme colors and hides the
 * vertical scroll info. LS caches one brush for custom background colors.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TelsaNex.OSSkin;

namespace A
{
	internal sealed class QF : RB
	{
		private WF scheme;
		private TextBoxBase textBox;

		private WD backBrush;
		private bool drawClientBorder = false;
		private bool highlight = false;

		public QF(System.Windows.Forms.TextBoxBase control): base(control, new TC())
		{
			textBox = control;
		}

		protected override void KJ(ref System.Windows.Forms.Message message)
		{
			// While GJ is true these messages go to JL, bypassing base.KJ and the color handling.
			if(GJ)
				switch(message.Msg)
				{
					case 0x00A0:	//Non-client Mouse Move
					case 0x00A1:	//Non-client Left Mouse Down
					case 0x00A2:	//Non-client Left Mouse Up
					case 0x00A3:	//Non-client Left Mouse Double Click
					case 0x00A4:	//Non-client Right Mouse Down
					case 0x00A5:	//Non-client Right Mouse Up
					case 0x0200:	//Mouse Move
					case 0x0202:	//Left Mouse Up
						this.JL(ref message);
						return;
				}

			switch(message.Msg)
			{
				case 37171:
					this.OnCtlColorEdit(ref message);
					break;

				case 37176:
					this.OnCtlColorStatic(ref message);
					break;

				case 0x000F:
					this.WmPaint(ref message);
					break;

				default:
					base.KJ(ref message);
					break;
			}
		}

		private void WmPaint(ref System.Windows.Forms.Message message)
		{
			this.JL(ref message);

			// Set by DK when a FixedSingle box has no window border, so the border is drawn over
			// the client area after default painting.
			if(drawClientBorder)
			{
				IntPtr hdc = MB.D(message.HWnd);
				RD bounds = TJ.Y(message.HWnd);

				UD graphics = scheme.IB(bounds.SB);
				graphics.V(hdc);
				graphics.GB(bounds, ((GC)scheme).JB(CL.G));
				graphics.W(hdc);
			}
		}

		/// <summary>
		/// Disabled boxes get only a background; read-only boxes get both colors; for an enabled
		/// editable box nothing is set and Result is unchanged.
		/// </summary>
		private void OnCtlColorStatic(ref System.Windows.Forms.Message message)
		{
			OC foreColor = new OC(textBox.ForeColor);
			OC backColor = new OC(textBox.BackColor);
			IntPtr hdc = message.WParam;

			if(!textBox.Enabled)
			{
				// Window maps to the scheme's FE/YD pair, other known colors (FB) are mapped by
				// the scheme, and any other color uses the LS brush.
				if(backColor.GB == System.Drawing.KnownColor.Window)
				{
					MB.P(hdc, scheme.FE.Z);
					message.Result = scheme.YD.H;
				}
				else if(backColor.FB)
				{
					MB.P(hdc, ((GC)scheme).JB(backColor.GB).Z);
					message.Result = ((GC)scheme).KB(backColor.GB).H;
				}
				else
				{
					MB.P(hdc, backColor.Z);
					message.Result = this.LS(backColor).H;
				}
			}
			else if(textBox.ReadOnly)
			{
				if(foreColor.GB == System.Drawing.KnownColor.WindowText)
				{
					MB.Q(hdc, scheme.TC.Z);
				}
				else if(foreColor.FB)
				{
					MB.Q(hdc, ((GC)scheme).JB(foreColor.GB).Z);
				}
				else
				{
					MB.Q(hdc, foreColor.Z);
				}

				if(backColor.GB == System.Drawing.KnownColor.Window)
				{
					MB.P(hdc, scheme.FE.Z);
					message.Result = scheme.YD.H;
				}
				else if(backColor.FB)
				{
					MB.P(hdc, ((GC)scheme).JB(backColor.GB).Z);
					message.Result = ((GC)scheme).KB(backColor.GB).H;
				}
				else
				{
					MB.P(hdc, backColor.Z);
					message.Result = this.LS(backColor).H;
				}
			}
		}

		private void OnCtlColorEdit(ref Message message)
		{
			IntPtr hdc = message.WParam;
			OC foreColor = new OC(textBox.ForeColor);
			OC backColor = new OC(textBox.BackColor);

			// Highlight ignores the control's own colors and uses scheme colors.
			if(highlight)
			{
				MB.P(hdc, scheme.FE.Z);
				MB.Q(hdc, ((GC)scheme).JB(CL.R).Z);
				message.Result = scheme.YD.H;
			}
			else
			{
				if(foreColor.GB == System.Drawing.KnownColor.WindowText)
				{
					MB.Q(hdc, scheme.TC.Z);
				}
				else if(foreColor.FB)
				{
					MB.Q(hdc, ((GC)scheme).JB(foreColor.GB).Z);
				}
				else
				{
					MB.Q(hdc, foreColor.Z);
				}

				// Unlike the static case, Window maps to the WB/XB pair here.
				if(backColor.GB == System.Drawing.KnownColor.Window)
				{
					MB.P(hdc, scheme.WB.Z);
					message.Result = scheme.XB.H;
				}
				else if(backColor.FB)
				{
					MB.P(hdc, ((GC)scheme).JB(backColor.GB).Z);
					message.Result = ((GC)scheme).KB(backColor.GB).H;
				}
				else
				{
					MB.P(hdc, backColor.Z);
					message.Result = this.LS(backColor).H;
				}
			}
		}

		public override object CJ
		{
			get
			{
				return scheme;
			}
			set
			{
				scheme = (WF)value;
				base.CJ = value;
			}
		}

		protected override void LJ(bool disposing)
		{
			if(disposing && !EJ)
			{
				if(backBrush != null) backBrush.Dispose();

				textBox = null;
				scheme = null;
				backBrush = null;
			}

			base.LJ(disposing);
		}

		protected override void OJ(IntPtr handle)
		{
			base.OJ(handle);
			this.OL();
			this.AL();
		}
		
		protected override void PJ(IntPtr handle)
		{
			base.PJ(handle);
			this.OL();
			this.AL();
		}

		protected override void NK(ZD scrollInfo)
		{
			// Example: VD 10, UD 50, TD 0 on an enabled box is visible; TD 50 or VD 0 hides it.
			bool visible = (textBox.Enabled && ((scrollInfo.VD > 0) && (scrollInfo.VD <= scrollInfo.UD) && !(scrollInfo.TD == scrollInfo.UD)));

			// In highlight mode IE is forced false and NL runs on every call; otherwise NL runs
			// only when IE changes.
			if(highlight)
			{
				scrollInfo.IE = false;
				this.NL();
			}
			else if(visible != scrollInfo.IE)
			{
				scrollInfo.IE = visible;
				this.NL();
			}
		}

		protected override void DK(JC metrics)
		{
			base.DK(metrics);

			// -16 is the index MF passes as WindowLongs.GWL_STYLE; bits 0x00200000 and 0x00100000
			// set JD.HE and HD.HE.
			int style = TJ.D(IJ, -16);
			metrics.JD.HE = ((style & 0x00200000) != 0);
			metrics.HD.HE = ((style & 0x00100000) != 0);
			// Reset on every call so a change of BorderStyle cannot leave a stale client border.
			drawClientBorder = false;

			switch(textBox.BorderStyle)
			{
				case BorderStyle.Fixed3D:
					metrics.OD = scheme.EE;
					break;

				case BorderStyle.FixedSingle:
					// With the 0x00800000 style bit the border is 1 pixel wide; without it the
					// width is 0 and WmPaint draws the line.
					if((style & 0x00800000) != 0)
					{
						metrics.OD = 1;
					}
					else
					{
						metrics.OD = 0;
						drawClientBorder = true;
					}
					break;

				default:
					metrics.OD = 0;
					break;
			}
		}

		protected override void BK(UD graphics, RD bounds, IntPtr region)
		{
			switch(textBox.BorderStyle)
			{
				case BorderStyle.Fixed3D:
					scheme.IC(graphics, bounds, GH.A);
					break;

				case BorderStyle.FixedSingle:
					if(!drawClientBorder)
					{
						graphics.GB(bounds, ((GC)scheme).JB(CL.G));
					}
					break;
			}

			base.BK(graphics, bounds, region);
		}

		/// <summary>
		/// Returns null for colors where X is true. One brush is cached and recreated when
		/// OC.U(color, backBrush.G) is true; it is owned here and disposed in LJ, so callers must
		/// not dispose it.
		/// </summary>
		public WD LS(OC color)
		{
			if(color.X) return null;

			if(backBrush == null)
			{
				backBrush = new WD(color);
			}
			else if(OC.U(color, backBrush.G))
			{
				backBrush.Dispose();
				backBrush = new WD(color);
			}

			return backBrush;
		}

		internal bool FT
		{
			get
			{
				return this.highlight;
			}
			// Only stores the flag; no repaint or scroll update happens until the next message.
			set
			{
				this.highlight = value;
			}
		}
	}
}
