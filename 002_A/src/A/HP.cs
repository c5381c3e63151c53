/*
 * Creates a new MD5 provider; the caller owns and disposes it.
 */
using System.Security.Cryptography;

namespace A
{
	internal sealed class HP
	{
		internal static MD5CryptoServiceProvider A() { return new MD5CryptoServiceProvider(); }
	}
}
