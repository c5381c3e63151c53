using System.Runtime.InteropServices;

namespace A
{
	/// <summary>
	/// Data block handed to the hook DLL by ND.G (MB.A(CD)); nothing in the library fills one.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct CD
	{
	}
}
