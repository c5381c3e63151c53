using System;

namespace A
{
	/// <summary>
	/// Wraps a native ViewControlClass window (travel control view); it keeps the base
	/// wrapper's handling.
	/// </summary>
	internal sealed class NM : XB
	{
		public NM(IntPtr handle) : base(handle)
		{
		}
	}
}
