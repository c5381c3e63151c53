/*
 * Records the stages of a license check in a static flag field read as a uint through b_. A throws
 * when the key is null or FO.A gives 0; otherwise it adds OF.C, gets the license from BL.A, and
 * adds OF.D only if DO.A is non-null and BL.A accepts it.
 */
using System;
using System.ComponentModel;

namespace A
{
	internal sealed class PF
	{
		// Flags that indicates the runtime state of this assembly
		[Flags]
		internal enum OF : int { A = 0, B = 5375, C = 17107, D = 30719 }

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private static PF.OF state = PF.OF.B;

		[System.Diagnostics.DebuggerHidden]
		internal static System.ComponentModel.License A(System.Type type, object instance, bool allowExceptions, string key)
		{
			if (key == null || FO.A(key) == 0)
				throw EO.A(type, instance, XN.A(1));

			state = state | PF.OF.C;
			System.ComponentModel.License license = BL.A(false, type, instance, allowExceptions, key, 0);
			if(DO.A(license) != null)
			{
				if(BL.A((object)license, type))
					state |= PF.OF.D;
			}

			return license;
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal static uint b_
		{
			get { return (uint)state; }
		}
	}
}
