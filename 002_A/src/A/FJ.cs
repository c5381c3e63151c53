using System;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for EK.
	/// </summary>
	internal interface FJ
	{
		int XE(IntPtr hTheme, IntPtr hDC, int partId, int stateId, ref MB.g rc, IntPtr pClipRect);
	}
}
