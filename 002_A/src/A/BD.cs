using System;

namespace A
{
	/// <summary>
	/// Option flags of the native hook (ND keeps the current set per thread); A is none.
	/// </summary>
	[Flags]
	internal enum BD
	{
		A = 0,
		L = 1,
		Q = 2,
		Z = 4,
		BB = 8,
		CB = 16,
		DB = 32,
		EB = 64,
		FB = 128
	}
}
