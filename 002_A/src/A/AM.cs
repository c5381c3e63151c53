using System;

namespace A
{
	/// <summary>
	/// Wraps a native list box (class ListBox); it keeps the base wrapper's handling.
	/// </summary>
	internal sealed class AM : XB
	{
		public AM(IntPtr handle) : base(handle)
		{
		}
	}
}
