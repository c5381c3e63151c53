/*
 * Puts a Windows Forms control into the RB base with a fresh TC and sends its messages through KJ.
 * Message 15 (WM_PAINT) is drawn by JL between ND.X and ND.Y, and 14603 refits the frame from the
 * control's bounds. Other messages go to the base. DK reads two style words of the handle to
 * choose a border kind and a width in OD. BK then has the YE skin draw that border before the base
 * paints, so CJ must hold a skin before any bordered paint.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using A;
using System.ComponentModel;
using System.Security.Permissions;
using System.Reflection;
namespace A
{
	internal sealed class AK : RB
	{
		/// <summary>
		/// The control reference is kept so OnUpdateFrame can read its current Bounds and
		/// ClientRectangle. LJ drops it on dispose.
		/// </summary>
		public AK(System.Windows.Forms.Control control) : base(control, new TC())
		{
			this.hostControl = control;
		}

		protected override void KJ(ref System.Windows.Forms.Message message)
		{
			switch (message.Msg)
			{
			case 15:
				this.OnPaint(ref message);
				return;
			case 14603:
				this.OnUpdateFrame(ref message);
				return;
			default:
				base.KJ(ref message);
				return;
			}
		}

		private void OnPaint(ref System.Windows.Forms.Message message)
		{
			// BD.A is what gets restored if ND.X throws before it returns a previous state.
			BD previousState = BD.A;
			try
			{
				// ND.X switches to BD.DB for this paint and returns the prior state. The finally
				// block puts that state back even when JL throws.
				previousState = ND.X(BD.DB, true);
				this.JL(ref message);
			}
			finally
			{
				ND.Y(previousState);
			}
		}

		private void OnUpdateFrame(ref System.Windows.Forms.Message message)
		{
			RD intersectRectangle = global::A.RD.H(this.hostControl.ClientRectangle);
			// The client rectangle is passed by ref, so CK may change it. ML runs only after CK
			// returns.
			base.CK(global::A.RD.H(this.hostControl.Bounds), ref intersectRectangle);
			this.ML();
		}

		public override void BJ()
		{
			base.BJ();
		}

		public override bool FJ
		{
			get
			{
				return true;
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
				// The cast throws InvalidCastException for any non-null value that is not a YE,
				// before the base sees the value. Null passes through.
				this.skin = (YE)value;
				base.CJ = value;
			}
		}

		protected override void LJ(bool disposing)
		{
			// The references are cleared only on an explicit dispose while EJ is false. The base
			// call runs in every case.
			if (disposing && !this.EJ)
			{
				this.hostControl = null;
				this.skin = null;
			}
			base.LJ(disposing);
		}

		protected override void OJ(IntPtr nativeWindow)
		{
			base.OJ(nativeWindow);
			// OJ hands this instance to ND.V and PJ hands it to ND.W. Each does so after its base
			// handler and before OL.
			ND.V(this);
			this.OL();
		}

		protected override void PJ(IntPtr nativeWindow)
		{
			base.PJ(nativeWindow);
			ND.W(this);
			this.OL();
		}

		protected override void DK(JC button)
		{
			base.DK(button);
			// The checks run in priority order. Bit 0x800000 of num gives width 1. Otherwise bit
			// 0x200 of num2 gives 2, then 0x20000 gives 1, and with none of them VM.A gives 0.
			// Example: num2 = 0x20200 sets both later bits, but the 0x200 test comes first, so the
			// result is VM.C and 2.
			int num = TJ.D(this.IJ, -16);
			int num2 = TJ.D(this.IJ, -20);
			// The two HE flags copy bits 0x200000 and 0x100000 of the same word that NK later
			// rewrites.
			button.JD.HE = ((num & 2097152) != 0);
			button.HD.HE = ((num & 1048576) != 0);
			if ((num & 8388608) != 0)
			{
				this.borderKind = global::A.VM.B;
				button.OD = 1;
				return;
			}
			if ((num2 & 512) != 0)
			{
				this.borderKind = global::A.VM.C;
				button.OD = 2;
				return;
			}
			if ((num2 & 131072) != 0)
			{
				this.borderKind = global::A.VM.D;
				button.OD = 1;
				return;
			}
			this.borderKind = global::A.VM.A;
			button.OD = 0;
		}

		protected override void BK(UD surface, RD bounds, IntPtr region)
		{
			// VM.A means DK found no border bit, so the skin draws only for the other kinds. The
			// base paint follows in every case.
			if (this.borderKind != global::A.VM.A)
			{
				this.skin.IC(surface, bounds, this.borderKind);
			}
			base.BK(surface, bounds, region);
		}

		protected override void NK(ZD scrollBar)
		{
			if (!this.ZM)
			{
				// A bar counts as visible when VD is positive and no larger than UD. For example,
				// VD 10 with UD 100 is visible, while VD 0 or VD 120 is not.
				bool flag = scrollBar.VD > 0 && scrollBar.VD <= scrollBar.UD;
				// The style word is written and OL called only when this state flips. Repeated
				// calls with an unchanged state do nothing.
				if (flag != scrollBar.HE)
				{
					scrollBar.HE = flag;
					// LN.B selects bit 0x200000 and any other SD selects 0x100000. These are the
					// same bits DK reads into the HE flags.
					int num = (scrollBar.SD == LN.B) ? 2097152 : 1048576;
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
					this.OL();
				}
			}
		}

		private Color[] GetColorProperties(System.Windows.Forms.Control control)
		{
			ArrayList arrayList = new ArrayList();
			// Only Color properties that are browsable, writable and not design-time-only are
			// collected. A descriptor that throws during the check or GetValue is skipped
			// silently, so the result can be empty.
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(control);
			for (int i = 0; i < properties.Count; i++)
			{
				try
				{
					PropertyDescriptor propertyDescriptor = properties[i];
					if (propertyDescriptor.PropertyType == typeof(Color) && propertyDescriptor.IsBrowsable && !propertyDescriptor.IsReadOnly && !propertyDescriptor.DesignTimeOnly)
					{
						arrayList.Add(propertyDescriptor.GetValue(control));
					}
				}
				catch
				{
				}
			}
			return (Color[])arrayList.ToArray(typeof(Color));
		}

		private System.Windows.Forms.Control hostControl;

		private YE skin;

		private VM borderKind;
	}
}
