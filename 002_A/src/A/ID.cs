using System;

namespace A
{
	/// <summary>
	/// Callback the hook DLL calls in place of non-client size calculation (field of MD).
	/// </summary>
	internal delegate bool ID(IntPtr hWnd, ref MB.g bounds, int x, int y);
}
