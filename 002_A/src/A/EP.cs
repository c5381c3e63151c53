/*
 * Returns the 16-byte MD5 hash of bytes from the given provider.
 */
using System.Security.Cryptography;

namespace A
{
	internal sealed class EP
	{
		internal static byte[] A(MD5CryptoServiceProvider md5, byte[] bytes) { return md5.ComputeHash(bytes); }
	}
}
