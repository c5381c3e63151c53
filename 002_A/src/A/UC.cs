/*
 * Skins a RichTextBox inside a TC frame by swapping its text and background colors for skin
 * colors, and puts the originals back when the skin is removed. The constructor records the colors
 * in effect at wrap time. ApplyColors maps them to the skin, and RestoreColors writes them back,
 * but only when HJ holds. Colors are applied on handle attach, after enable changes, through
 * TB.TK, and from BJ when DJ is set. NK keeps each scroll bar's HE flag and the window style in
 * step with the scroll ranges. DK reads that style back into the frame and picks a border width
 * from BorderStyle.
 */
using System.Drawing;
using System.Windows.Forms;
using TelsaNex.OSSkin;

namespace A
{
	internal sealed class UC : RB, TB
	{
		private const int GWL_STYLE = -16;

		private SI skin;

		private RichTextBox richTextBox;

		private Color originalBackColor;

		private Color originalForeColor;

		public UC(RichTextBox target) : base(target, new TC())
		{
			richTextBox = target;
			originalBackColor = richTextBox.BackColor;
			originalForeColor = richTextBox.ForeColor;
		}

		protected override void KJ(ref Message m)
		{
			if (this.GJ)
			{
				int msg = m.Msg;
				// While GJ is set, messages 160 through 165 and two mouse messages go to JL
				// instead of base.
				if ((msg >= 160 && msg <= 165) || msg == 512 || msg == 514)
				{
					this.JL(ref m);
					return;
				}
			}
			if (m.Msg == 10)
			{
				this.OnEnable(ref m);
				return;
			}
			base.KJ(ref m);
		}

		private void OnEnable(ref Message m)
		{
			base.KJ(ref m);
			this.ApplyColors();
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
				skin = (SI)value;
				base.CJ = value;
			}
		}

		public override void BJ()
		{
			base.BJ();
			if (this.DJ)
			{
				this.ApplyColors();
			}
		}

		void TB.TK()
		{
			this.ApplyColors();
		}

		void TB.UK()
		{
			this.RestoreColors();
		}

		protected override void LJ(bool disposing)
		{
			if (disposing && !this.EJ)
			{
				richTextBox = null;
				skin = null;
			}
			base.LJ(disposing);
		}

		protected override void OJ(System.IntPtr handle)
		{
			base.OJ(handle);
			this.OL();
			this.ApplyColors();
		}

		protected override void PJ(System.IntPtr handle)
		{
			base.PJ(handle);
			this.OL();
			this.RestoreColors();
			this.AL();
		}

		private void ApplyColors()
		{
			OC foreColor = new OC(originalForeColor);
			OC backColor = new OC(originalBackColor);
			if (richTextBox.Enabled)
			{
				// WindowText maps to skin.TC, and any other system color goes through GC.JB. A
				// non-system color keeps the original value.
				if (foreColor.GB == KnownColor.WindowText)
				{
					richTextBox.ForeColor = skin.TC.V();
				}
				else if (foreColor.FB)
				{
					richTextBox.ForeColor = ((GC)skin).JB(foreColor.GB).V();
				}
				else
				{
					richTextBox.ForeColor = originalForeColor;
				}
				if (backColor.GB == KnownColor.Window)
				{
					// The background is sent to the window as message 1091 carrying the color's Z,
					// not through BackColor. A non-system background sends nothing.
					MB.A(IJ, 1091u, 0, skin.WB.Z);
					return;
				}
				if (backColor.FB)
				{
					MB.A(IJ, 1091u, 0, ((GC)skin).JB(backColor.GB).Z);
					return;
				}
			}
			else
			{
				// When disabled, the text color always comes from CL.R, and a Window background
				// uses FE instead of WB.
				richTextBox.ForeColor = ((GC)skin).JB(CL.R).V();
				if (backColor.GB == KnownColor.Window)
				{
					MB.A(IJ, 1091u, 0, skin.FE.Z);
					return;
				}
				if (backColor.FB)
				{
					MB.A(IJ, 1091u, 0, ((GC)skin).JB(backColor.GB).Z);
				}
			}
		}

		private void RestoreColors()
		{
			if (this.HJ)
			{
				richTextBox.BackColor = originalBackColor;
				richTextBox.ForeColor = originalForeColor;
			}
		}

		protected override void NK(ZD scrollBar)
		{
			// For example, VD 10, UD 100 and TD 40 give visible, while TD 100 or VD 0 hides the
			// bar.
			bool visible = scrollBar.VD > 0 && scrollBar.VD <= scrollBar.UD && scrollBar.TD != scrollBar.UD;
			// The style is rewritten only when ZM is false and the visibility actually changes.
			if (!ZM && visible != scrollBar.HE)
			{
				scrollBar.HE = visible;
				// LN.B selects 2097152, the bit DK reads into the vertical bar, and any other
				// value selects 1048576.
				int styleBit = (int)((scrollBar.SD == LN.B) ? 2097152u : 1048576u);
				int style = TJ.D(IJ, GWL_STYLE);
				if (visible)
				{
					style |= styleBit;
				}
				else
				{
					style &= ~styleBit;
				}
				TJ.G(IJ, GWL_STYLE, style);
				OL();
			}
			// IE follows visible but is forced false on a disabled box. It is set even when ZM
			// blocked the style change.
			scrollBar.IE = (!richTextBox.Enabled) ? false : visible;
		}

		protected override void DK(JC frame)
		{
			base.DK(frame);
			uint style = TJ.E(IJ, GWL_STYLE);
			// The frame's scroll flags come from the live style, so they match whatever NK last
			// wrote.
			frame.JD.HE = ((style & 2097152u) != 0u);
			frame.HD.HE = ((style & 1048576u) != 0u);
			if (richTextBox.BorderStyle == BorderStyle.Fixed3D)
			{
				frame.OD = skin.EE;
				return;
			}
			if (richTextBox.BorderStyle == BorderStyle.FixedSingle)
			{
				frame.OD = 1;
				return;
			}
			frame.OD = 0;
		}

		protected override void BK(UD canvas, RD bounds, System.IntPtr hdc)
		{
			if (richTextBox.BorderStyle == BorderStyle.Fixed3D)
			{
				// The border is drawn before base.BK, so the base output is drawn after it.
				skin.IC(canvas, bounds, HH.A);
			}
			else if (richTextBox.BorderStyle == BorderStyle.FixedSingle)
			{
				canvas.GB(bounds, OC.O);
			}
			base.BK(canvas, bounds, hdc);
		}
	}
}
