using System;

namespace A
{
	/// <summary>
	/// Callback the hook DLL calls in place of GetScrollInfo (field of MD).
	/// </summary>
	internal delegate bool GD(IntPtr hWnd, int bar, ref B info);
}
