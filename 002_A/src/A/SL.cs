using System;

namespace A
{
	/// <summary>
	/// The visual-style theme handles the hooked theme calls are matched against, one PL per
	/// theme class.
	/// </summary>
	internal static class SL
	{
		/// <summary>
		/// One theme class; F is its theme handle, zero while the class is not opened.
		/// </summary>
		internal sealed class PL
		{
			internal IntPtr F;
		}

		internal static readonly PL I = new PL();
		internal static readonly PL J = new PL();
		internal static readonly PL K = new PL();
		internal static readonly PL L = new PL();
		internal static readonly PL S = new PL();
		internal static readonly PL T = new PL();
		internal static readonly PL U = new PL();
		internal static readonly PL V = new PL();
		internal static readonly PL W = new PL();
		internal static readonly PL X = new PL();
		internal static readonly PL Z = new PL();
		internal static readonly PL AB = new PL();
	}
}
