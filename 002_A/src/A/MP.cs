/*
 * Creates a new TripleDESCryptoServiceProvider for callers to configure afterwards.
 */
using System.Security.Cryptography;

namespace A
{
	internal sealed class MP
	{
		internal static TripleDESCryptoServiceProvider A() { return new TripleDESCryptoServiceProvider(); }
	}
}
