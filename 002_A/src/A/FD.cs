using System;

namespace A
{
	/// <summary>
	/// Callback the hook DLL calls in place of SetScrollPos (field of MD).
	/// </summary>
	internal delegate int FD(IntPtr hWnd, int bar, int position, bool redraw);
}
