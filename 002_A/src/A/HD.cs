using System;

namespace A
{
	/// <summary>
	/// Callback the hook DLL calls in place of SetScrollInfo (field of MD).
	/// </summary>
	internal delegate int HD(IntPtr hWnd, int bar, ref B info, bool redraw);
}
