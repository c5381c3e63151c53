using System;

namespace A
{
	/// <summary>
	/// Wraps a native group box (a Button window with BS_GROUPBOX); it keeps the base
	/// wrapper's handling.
	/// </summary>
	internal sealed class VL : XB
	{
		public VL(IntPtr handle) : base(handle)
		{
		}
	}
}
