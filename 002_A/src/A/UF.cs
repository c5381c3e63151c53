/*
 * Skins two buttons inside a native window. Size messages rebuild the BN layout, mouse moves
 * record which part is under the pointer, and press and release repaint that part pressed or
 * normal. Each paint lets the base draw first, then paints both buttons over it.
 */
using System;

namespace A
{
	internal sealed class UF : XB
	{
		public UF(IntPtr handle) : base(handle)
		{
			this.layout = new BN();
		}

		public override object CJ
		{
			get
			{
				return this.skin;
			}
			set
			{
				this.skin = (AD)value;
				base.CJ = value;
			}
		}

		protected override void LJ(bool disposing)
		{
			if (disposing && !this.EJ)
			{
				this.layout = null;
				this.skin = null;
			}
			base.LJ(disposing);
		}

		protected override void OJ(IntPtr handle)
		{
			base.OJ(handle);
			bool flag = FK.S;
		}

		private void PaintButtons(UD canvas)
		{
			IntPtr hdc = MB.D(this.IJ);
			RD rect = this.layout.NG;
			RD buttonRect = this.layout.NG;
			// The fill area is the button rectangle adjusted by 7 and is filled with XB before the
			// button is drawn, so the margin around it is repainted too.
			rect.P(7);
			canvas.KB(rect, this.skin.XB);
			this.skin.KC(canvas, buttonRect, ZH.A);
			canvas.UB(hdc, rect);
			rect = this.layout.PG;
			buttonRect = this.layout.PG;
			rect.P(7);
			canvas.KB(rect, this.skin.XB);
			this.skin.JC(canvas, buttonRect, ZH.A);
			canvas.UB(hdc, rect);
			MB.F(this.IJ, hdc);
		}

		private void PaintButton(PN part, ZH state)
		{
			IntPtr hdc = MB.D(this.IJ);
			UD canvas = this.skin.IB(this.layout.GD.SB);
			RD rect;
			if (part == PN.C)
			{
				rect = this.layout.NG;
			}
			else
			{
				rect = this.layout.PG;
			}
			rect.P(7);
			canvas.KB(rect, this.skin.XB);
			if (part == PN.C)
			{
				this.skin.KC(canvas, this.layout.NG, state);
			}
			else
			{
				this.skin.JC(canvas, this.layout.PG, state);
			}
			canvas.UB(hdc, rect);
			MB.F(this.IJ, hdc);
		}

		protected override void KJ(ref XB.VB m)
		{
			int msg = m.gz;
			// Mouse down and double-click both go to OnMouseDown.
			if (msg != 5 && msg != 512 && msg != 513 && msg != 514 && msg != 515)
			{
				if (msg != 15)
				{
					base.KJ(ref m);
					return;
				}
				this.OnPaint(ref m);
				return;
			}
			switch (msg)
			{
			case 5:
				this.OnSize(ref m);
				return;
			default:
				if (msg == 512)
				{
					this.OnMouseMove(ref m);
					return;
				}
				if (msg == 514)
				{
					this.OnMouseUp(ref m);
					return;
				}
				if (msg != 513 && msg != 515)
				{
					base.KJ(ref m);
					return;
				}
				this.OnMouseDown(ref m);
				return;
			}
		}

		private void OnPaint(ref XB.VB m)
		{
			base.KJ(ref m);
			UD canvas = this.skin.IB(this.layout.GD.SB);
			this.PaintButtons(canvas);
		}

		private void OnSize(ref XB.VB m)
		{
			// Only a size type of zero updates the layout, and a zero width or height is ignored.
			if (((IntPtr)m.C).ToInt32() == 0)
			{
				SD size = TJ.H(m.B);
				if (size.N > 0 && size.O > 0)
				{
					// Truncation happens before the subtraction: a second component of 100 gives
					// (int)17.4 = 17, then 15.
					this.layout.QG = (int)((float)size.O * 0.174f) - 2;
					this.layout.DD(new RD(size));
				}
			}
			base.KJ(ref m);
		}

		private void OnMouseMove(ref XB.VB m)
		{
			base.KJ(ref m);
			SD position = TJ.H(m.B);
			this.hotPart = this.layout.ED(position);
		}

		private void OnMouseDown(ref XB.VB m)
		{
			base.KJ(ref m);
			this.buttonState |= EN.C;
			// PN.A means no part is under the pointer, so nothing is repainted.
			if (this.hotPart != PN.A)
			{
				this.PaintButton(this.hotPart, ZH.C);
			}
		}

		private void OnMouseUp(ref XB.VB m)
		{
			base.KJ(ref m);
			// Masking clears only EN.C and keeps other state bits.
			this.buttonState &= ~EN.C;
			if (this.hotPart != PN.A)
			{
				this.PaintButton(this.hotPart, ZH.A);
			}
		}

		private const int ButtonInset = 7;

		private AD skin;

		private BN layout;

		private EN buttonState;

		private PN hotPart;
	}
}
