/*
 * Skins a Splitter: the client area is filled by ZN with a skin-mapped color, and a bordered
 * splitter gets its client rectangle shrunk and its non-client border drawn by the skin. When the
 * skin is not painting the control itself, its BackColor is instead switched to a skin color once
 * the handle exists and restored from the value captured at construction when the handle is
 * released.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TelsaNex.OSSkin;

namespace A
{
	internal sealed class SF : OB, TB
	{
		public SF(Splitter splitter) : base(splitter)
		{
			this.splitter = splitter;
			this.originalBackColor = this.splitter.BackColor;
		}

		protected override void KJ(ref Message m)
		{
			int msg = m.Msg;
			// Message 133 falls out of the nested tests to OnNcPaint at the end.
			if (msg != 15)
			{
				if (msg == 131)
				{
					this.OnNcCalcSize(ref m);
					return;
				}
				if (msg != 133)
				{
					if (msg != 792)
					{
						base.KJ(ref m);
						return;
					}
					this.OnPrintClient(ref m);
					return;
				}
			}
			else
			{
				this.OnPaint(ref m);
				return;
			}
			this.OnNcPaint(ref m);
		}

		private void OnPaint(ref Message m)
		{
			if (m.WParam != IntPtr.Zero)
			{
				this.PaintTo(m.WParam);
				return;
			}
			// Custom painting runs only when skin.RB and XL are both true; otherwise the base
			// paints.
			if (this.skin.RB && this.XL)
			{
				MB.u paintStruct;
				IntPtr hdc = MB.A(m.HWnd, out paintStruct);
				RD clip = TJ.M(paintStruct.ek);
				if (clip.J)
				{
					RD bounds = TJ.Y(m.HWnd);
					UD canvas = this.skin.IB(bounds.SB);
					canvas.Y(clip);
					this.ZN(canvas, bounds, clip);
					canvas.UB(hdc, clip);
				}
				MB.qx(m.HWnd, ref paintStruct);
				m.Result = IntPtr.Zero;
				return;
			}
			base.KJ(ref m);
		}

		private void OnNcPaint(ref Message m)
		{
			BorderStyle borderStyle = this.splitter.BorderStyle;
			// With no border there is nothing to draw outside the client area, so JL handles the
			// message.
			if (borderStyle == BorderStyle.None)
			{
				this.JL(ref m);
				return;
			}
			IntPtr hdc = MB.A(m.HWnd, IntPtr.Zero, 3U);
			RD bounds = TJ.W(m.HWnd);
			UD canvas = this.skin.IB(bounds.SB);
			this.skin.IC(canvas, bounds, this.splitter.BorderStyle);
			if (borderStyle == BorderStyle.FixedSingle)
			{
				canvas.UB(hdc, new OJ(1));
			}
			else
			{
				canvas.UB(hdc, new OJ(2));
			}
			MB.F(m.HWnd, hdc);
			m.Result = IntPtr.Zero;
		}

		private void OnNcCalcSize(ref Message m)
		{
			if (this.splitter.BorderStyle == BorderStyle.None)
			{
				this.JL(ref m);
				return;
			}
			MB.o calcSize = default(MB.o);
			// With wParam zero lParam holds only the first rectangle.
			if (m.WParam != IntPtr.Zero)
				calcSize = (MB.o)Marshal.PtrToStructure(m.LParam, typeof(MB.o));
			else
				calcSize.A = (MB.g)Marshal.PtrToStructure(m.LParam, typeof(MB.g));
			// The first rectangle is adjusted by the system border width, BorderSize for
			// FixedSingle and Border3DSize otherwise, matching the border OnNcPaint draws.
			RD clientRect = TJ.M(calcSize.A);
			if (this.splitter.BorderStyle == BorderStyle.FixedSingle)
			{
				Size borderSize = SystemInformation.BorderSize;
				clientRect.Q(borderSize.Width);
			}
			else
			{
				clientRect.Q(SystemInformation.Border3DSize.Width);
			}
			calcSize.A = TJ.N(clientRect);
			if (m.WParam != IntPtr.Zero)
				Marshal.StructureToPtr(calcSize, m.LParam, false);
			else
				Marshal.StructureToPtr(calcSize.A, m.LParam, false);
			// With WParam non-zero the full structure was written back and 1536 is returned;
			// otherwise zero.
			m.Result = m.WParam != IntPtr.Zero ? new IntPtr(1536) : IntPtr.Zero;
		}

		private void OnPrintClient(ref Message m)
		{
			if (this.skin.RB && this.XL && m.WParam != IntPtr.Zero)
			{
				this.PaintTo(m.WParam);
				m.Result = IntPtr.Zero;
				return;
			}
			base.KJ(ref m);
		}

		private void PaintTo(IntPtr hdc)
		{
			RD bounds = TJ.Y(this.IJ);
			UD canvas = this.skin.IB(bounds.SB);
			this.ZN(canvas, bounds, bounds);
			canvas.UB(hdc, bounds);
		}

		public override object CJ
		{
			get
			{
				return this.skin;
			}
			set
			{
				this.skin = (YC)value;
				base.CJ = value;
			}
		}

		public override void BJ()
		{
			base.BJ();
			// The skin color is re-applied only when DJ is set.
			if (this.DJ)
			{
				((TB)this).TK();
			}
		}

		void TB.TK()
		{
			this.ApplySkinBackColor();
		}

		void TB.UK()
		{
			this.RestoreBackColor();
		}

		protected override void LJ(bool disposing)
		{
			if (disposing && !this.EJ)
			{
				this.splitter = null;
				this.skin = null;
			}
			base.LJ(disposing);
		}

		internal void ZN(UD canvas, RD bounds, RD clip)
		{
			// The Control system color takes skin.LB, other colors with FB set are mapped through
			// the skin's KB, and anything else is used unchanged.
			OC backColor = new OC(this.splitter.BackColor);
			if (backColor.GB == KnownColor.Control)
			{
				canvas.KB(clip, this.skin.LB);
				return;
			}
			if (backColor.FB)
			{
				canvas.KB(clip, ((GC)this.skin).KB(backColor.GB));
				return;
			}
			canvas.KB(clip, backColor);
		}

		private void ApplySkinBackColor()
		{
			try
			{
				// Applies only when the skin is not painting the control, skin.TB is set and the
				// original color is a system color; exceptions are swallowed, leaving the color as
				// it was.
				if (!this.skin.RB || !this.XL)
				{
					if (this.skin.TB)
					{
						if (this.originalBackColor.IsSystemColor)
						{
							this.splitter.BackColor = (this.skin as GC).JB(this.originalBackColor.ToKnownColor()).V();
						}
					}
				}
			}
			catch
			{
			}
		}

		private void RestoreBackColor()
		{
			try
			{
				if (!this.skin.RB || !this.XL)
				{
					if (this.skin.TB)
					{
						if (this.originalBackColor.IsSystemColor)
						{
							// Uses the same conditions as ApplySkinBackColor, so only a color it
							// may have replaced is restored.
							this.splitter.BackColor = this.originalBackColor;
						}
					}
				}
			}
			catch
			{
			}
		}

		protected override void OJ(IntPtr handle)
		{
			base.OJ(handle);
			// Colors are applied once the handle exists and restored in PJ when it is released.
			this.OL();
			((TB)this).TK();
		}

		protected override void PJ(IntPtr handle)
		{
			base.PJ(handle);
			this.OL();
			((TB)this).UK();
		}

		private Splitter splitter;

		private YC skin;

		private Color originalBackColor;
	}
}
