/*
 * Wraps a native handle in the YB base with a fresh TC and skins it with an NI skin. While GJ is
 * true, KJ first passes a fixed set of messages to JL. It then handles paint (15), 791, 14598 and
 * 37172, and gives the rest to the base. OJ caches the words read at indices -16 and -20, and DK
 * and BK use those cached copies to choose a frame width and what edge to draw. The first paint
 * calls MB.A with 14598 on its own handle, which KJ later routes to OnDeferredRefresh.
 */
using System;
using A;
using System.Windows.Forms;
using TelsaNex.OSSkin;
namespace A
{
	internal sealed class ZJ : YB
	{
		public ZJ(IntPtr handle) : base(handle, new TC())
		{
		}

		protected override void KJ(ref XB.VB message)
		{
			// While GJ holds, messages 160 through 165, 512 and 514 go straight to JL, and none of
			// the cases below see them.
			if (this.GJ)
			{
				switch (message.gz)
				{
				case 160:
				case 161:
				case 162:
				case 163:
				case 164:
				case 165:
				case 512:
				case 514:
					this.JL(ref message);
					return;
				}
			}
			switch (message.gz)
			{
			case 15:
				this.OnPaint(ref message);
				return;
			case 791:
				this.OnPrint(ref message);
				return;
			case 14598:
				this.OnDeferredRefresh(ref message);
				return;
			case 37172:
				this.OnControlColor(ref message);
				return;
			default:
				base.KJ(ref message);
				return;
			}
		}

		private void OnPaint(ref XB.VB message)
		{
			base.KJ(ref message);
			// The flag limits the 14598 call to the first paint of this wrapper. Later paints run
			// only the base handler.
			if (!this.firstPaintDone)
			{
				this.firstPaintDone = true;
				MB.A(this.IJ, 14598U, 0, 0U);
			}
		}

		private void OnDeferredRefresh(ref XB.VB message)
		{
			if (this.VM.GD.I)
			{
				this.LN();
			}
			// D is set to zero whether or not LN ran.
			message.D = IntPtr.Zero;
		}

		private void OnPrint(ref XB.VB message)
		{
			base.KJ(ref message);
			int flags = ((IntPtr)message.B).ToInt32();
			// The skin draws only when bit 2 of the value in B is set. The rectangle from TJ.W
			// sizes the buffer, and V and W bracket the BK call around the handle taken from C.
			if ((flags & 2) != 0)
			{
				IntPtr qVal = message.C;
				RD intersectRectangle = TJ.W(message.A);
				UD graphicsBuffer = this.skin.IB(intersectRectangle.SB);
				graphicsBuffer.V(qVal);
				this.BK(graphicsBuffer, intersectRectangle, IntPtr.Zero);
				graphicsBuffer.W(qVal);
			}
		}

		private void OnControlColor(ref XB.VB message)
		{
			// When EJ is set or HJ is clear, the message goes to JL and no colors are set.
			if (this.EJ || !this.HJ)
			{
				this.JL(ref message);
				return;
			}
			IntPtr deviceContext = message.C;
			// When MB.re returns false, only P is applied with FE and YD's handle is returned.
			// Otherwise Q and P apply TC and WB, and XB's handle is returned in D.
			if (!MB.re(this.IJ))
			{
				MB.P(deviceContext, this.skin.FE.Z);
				message.D = this.skin.YD.H;
				return;
			}
			MB.Q(deviceContext, this.skin.TC.Z);
			MB.P(deviceContext, this.skin.WB.Z);
			message.D = this.skin.XB.H;
		}

		public override object CJ
		{
			get
			{
				return this.skin;
			}
			set
			{
				// A non-NI value makes the cast throw before the base is updated. Null passes
				// through.
				this.skin = (NI)value;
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
			// DK and BK read these cached copies. NK's TJ.G write to -16 does not refresh them.
			this.style = TJ.D(handle, -16);
			this.extendedStyle = TJ.D(handle, -20);
			MB.A(MB.rj(handle), 14601U, handle, IntPtr.Zero);
			// Bit 128 clear sets notToolWindow, which PK also returns. LN runs only if that holds
			// and MB.rg returns true; otherwise AL runs.
			this.notToolWindow = ((this.extendedStyle & 128) == 0);
			if (this.notToolWindow && MB.rg(handle))
			{
				this.LN();
				return;
			}
			this.AL();
		}

		protected override void PJ(IntPtr handle)
		{
			base.PJ(handle);
			// Detaching always runs LN and then AL, whatever the cached flags say.
			this.LN();
			this.AL();
		}

		protected override void DK(JC metrics)
		{
			base.DK(metrics);
			// 131584 is 0x20200, which is bit 0x200 or 0x20000 of the extended word. Either one
			// takes the skin's EE as the width and wins over bit 0x800000 of style, which gives 1.
			// For example, extendedStyle 0x200 with style 0x800000 gives EE.
			if ((this.extendedStyle & 131584) != 0)
			{
				metrics.OD = this.skin.EE;
				return;
			}
			if ((this.style & 8388608) != 0)
			{
				metrics.OD = 1;
				return;
			}
			metrics.OD = 0;
		}

		protected override void BK(UD surface, RD bounds, IntPtr region)
		{
			if ((this.extendedStyle & 131584) != 0)
			{
				// QM fills with XB only when VM.OD is above 1. The skin's IN.A edge is drawn after
				// it.
				if (this.VM.OD > 1)
				{
					QM(surface, bounds, this.skin.XB);
				}
				this.skin.IC(surface, bounds, global::A.IN.A);
			}
			else if ((this.style & 8388608) != 0)
			{
				surface.GB(bounds, OC.O);
			}
			base.BK(surface, bounds, region);
		}

		protected override void NK(ZD scrollBar)
		{
			if (!this.ZM)
			{
				// A bar whose TD equals UD is also hidden here. For example, VD 20, UD 100 and TD
				// 100 is hidden, while TD 50 would be shown.
				bool flag = scrollBar.VD > 0 && scrollBar.VD <= scrollBar.UD && scrollBar.TD != scrollBar.UD;
				if (flag != scrollBar.HE)
				{
					scrollBar.HE = flag;
					// LN.B selects bit 0x200000 and any other SD selects 0x100000. Only the live
					// style word changes; the cached style field does not.
					int num = (scrollBar.SD == global::A.LN.B) ? 2097152 : 1048576;
					int num2 = TJ.D(this.IJ, -16);
					if (flag)
					{
						num2 |= num;
					}
					else
					{
						num2 &= ~num;
					}
					TJ.G(this.IJ, -16, num2);
					this.LN();
				}
			}
		}

		protected override bool PK
		{
			get
			{
				return this.notToolWindow;
			}
		}

		private const uint ReservedFlag = 256U;

		private NI skin;

		private int style;

		private int extendedStyle;

		private bool notToolWindow;

		private bool firstPaintDone;
	}
}
