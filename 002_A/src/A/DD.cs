using System;

namespace A
{
	/// <summary>
	/// Callback the hook DLL calls in place of ShowScrollBar (field of MD).
	/// </summary>
	internal delegate bool DD(IntPtr hWnd, int bar, bool show);
}
