using System;

namespace A
{
	/// <summary>
	/// Wraps a native track bar (msctls_trackbar32); it keeps the base wrapper's handling.
	/// </summary>
	internal sealed class IF : XB
	{
		public IF(IntPtr handle) : base(handle)
		{
		}
	}
}
