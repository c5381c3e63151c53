/*
 * Sets the key of a caller-supplied TripleDES provider through its validating Key setter.
 */
using System.Security.Cryptography;

namespace A
{
	internal sealed class LP
	{
		internal static void A(TripleDESCryptoServiceProvider des, byte[] key) { des.Key = key; }
	}
}
