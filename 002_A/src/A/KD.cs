using System;

namespace A
{
	/// <summary>
	/// Callback the hook DLL calls in place of DrawThemeBackground (field of MD).
	/// </summary>
	internal delegate int KD(IntPtr hTheme, IntPtr hdc, int part, int state, ref MB.g bounds, IntPtr clip);
}
