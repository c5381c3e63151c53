/*
 * Scroll bar operations on one bar of a window: showing it, setting arrows or position, reading or
 * writing B info.
 */
using System;

namespace A
{
	/// <summary>
	/// Implemented by TJ, YB.
	/// </summary>
	internal interface PB
	{
		bool RJ(IntPtr window, int bar, bool show);
		bool SJ(IntPtr window, int bar, uint arrows);
		int TJ(IntPtr window, int bar, int position, bool redraw);
		bool UJ(IntPtr window, int bar, ref B info);
		int VJ(IntPtr window, int bar, ref B info, bool redraw);
	}
}
