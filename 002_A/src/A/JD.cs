using System;

namespace A
{
	/// <summary>
	/// Callback the hook DLL calls in place of non-client painting (field of MD).
	/// </summary>
	internal delegate bool JD(IntPtr hWnd, ref MB.g bounds, int x, int y);
}
