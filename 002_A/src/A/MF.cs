/*
 * Wraps a native window by handle and intercepts only message 37137: when its code is 7 or 8 and
 * the style read in OJ has either 0x30 bit, it calls AL, and every other message goes to base.KJ.
 */
using System;
using System.Windows.Forms;

namespace A
{
	internal sealed class MF : XB
	{
		private PI scheme;
		private int style;

		public MF(IntPtr handle): base(handle)
		{
		}

		protected override void KJ(ref XB.VB message)
		{
			switch(message.gz)
			{
				case 37137:
					this.OnReflectedCommand(ref message);
					break;

				default:
					base.KJ(ref message);
					break;
			}
		}

		private void OnReflectedCommand(ref XB.VB message)
		{
			int code = message.C.ToInt32();
			if((code == 7 || code == 8) && (style & 0x30) != 0)
				this.AL();
		}

		private void DefaultHandler(ref XB.VB message)
		{
			this.JL(ref message);
		}

		public override object CJ
		{
			get
			{
				return scheme;
			}
			set
			{
				scheme = (PI)value;
				base.CJ = value;
			}
		}

		protected override void LJ(bool disposing)
		{
			if(disposing && !EJ)
				scheme = null;

			base.LJ(disposing);
		}

		protected override void OJ(IntPtr handle)
		{
			base.OJ(handle);

			QL(false);
			style = TJ.D(handle, (int)WindowLongs.GWL_STYLE);
		}
	}
}
