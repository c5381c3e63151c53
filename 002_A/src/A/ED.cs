using System;

namespace A
{
	/// <summary>
	/// Callback the hook DLL calls in place of EnableScrollBar (field of MD).
	/// </summary>
	internal delegate bool ED(IntPtr hWnd, int bar, uint arrows);
}
