/*
 * Skins a native window known only by its handle: paint and erase both fill the clip with the
 * skin's XB color, and on attach a scheme structure carrying WB's Z value is sent to the window.
 */
using System;
using System.Runtime.InteropServices;
using TelsaNex.OSSkin;

namespace A
{
	internal sealed class TF : XB
	{
		public TF(IntPtr handle) : base(handle)
		{
		}

		protected override void KJ(ref XB.VB m)
		{
			int msg = m.gz;
			if (msg == 15)
			{
				this.OnPaint(ref m);
				return;
			}
			if (msg != 20)
			{
				base.KJ(ref m);
				return;
			}
			this.OnEraseBackground(ref m);
		}

		private void OnPaint(ref XB.VB m)
		{
			MB.u paintStruct;
			IntPtr hdc = MB.A(m.A, out paintStruct);
			RD clip = TJ.M(paintStruct.ek);
			if (clip.J)
			{
				RD bounds = TJ.Y(m.A);
				UD canvas = this.skin.IB(bounds.SB);
				// Unlike the erase path, the fill is drawn between canvas.V and canvas.W on the
				// paint context rather than copied out with UB.
				canvas.V(hdc);
				canvas.KB(clip, this.skin.XB);
				canvas.W(hdc);
			}
			MB.qx(m.A, ref paintStruct);
			// Zero reports the paint handled; the erase handler returns 1 to report the background
			// erased.
			m.D = IntPtr.Zero;
		}

		private void OnEraseBackground(ref XB.VB m)
		{
			MB.g clipBox;
			MB.D(m.C, out clipBox);
			RD clip = TJ.M(clipBox);
			if (clip.J)
			{
				RD bounds = TJ.Y(m.A);
				UD canvas = this.skin.IB(bounds.SB);
				canvas.Y(clip);
				canvas.KB(clip, this.skin.XB);
				canvas.UB(m.C, clip);
			}
			m.D = new IntPtr(1);
		}

		public override object CJ
		{
			get
			{
				return this.skin;
			}
			set
			{
				this.skin = (ZC)value;
				base.CJ = value;
			}
		}

		protected override void LJ(bool disposing)
		{
			if (disposing && !this.EJ)
			{
				this.skin = null;
			}
			base.LJ(disposing);
		}

		protected override void OJ(IntPtr handle)
		{
			base.OJ(handle);
			MB.HB scheme = default(MB.HB);
			// The size field comes from Marshal.SizeOf of the structure, and both color fields
			// take WB's Z value.
			scheme.A = Marshal.SizeOf(typeof(MB.HB));
			OC background = this.skin.WB;
			scheme.B = background.Z;
			scheme.C = this.skin.WB.Z;
			MB.A(handle, 8194U, 0, ref scheme);
		}

		private ZC skin;
	}
}
