/*
 * Signatures match the hook callbacks DD, ED, FD, GD, HD, ID, JD and KD: scroll-bar show, enable,
 * position and info calls, frame rectangle calls and theme backgrounds.
 */
using System;

namespace A
{
	/// <summary>
	/// Implemented by EK.
	/// </summary>
	internal interface LJ
	{
		bool OB(IntPtr handle, int index, bool value);
		bool PB(IntPtr handle, int index, uint value);
		int QB(IntPtr handle, int index, int value, bool flag);
		bool RB(IntPtr handle, int index, ref B value);
		int SB(IntPtr handle, int index, ref B value, bool flag);
		bool TB(IntPtr handle, ref MB.g rect, int x, int y);
		bool UB(IntPtr handle, ref MB.g rect, int x, int y);
		int VB(IntPtr handle, IntPtr hdc, int part, int state, ref MB.g rect, IntPtr clipRect);
	}
}
