using System;

namespace A
{
	/// <summary>
	/// Wraps a native tab control (SysTabControl32); it keeps the base wrapper's handling.
	/// </summary>
	internal sealed class TL : XB
	{
		public TL(IntPtr handle) : base(handle)
		{
		}
	}
}
