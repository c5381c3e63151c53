/*
 * Sets the TripleDES cipher mode; set it before creating an encryptor.
 */
using System.Security.Cryptography;

namespace A
{
	internal sealed class KP
	{
		internal static void A(TripleDESCryptoServiceProvider des, CipherMode mode) { des.Mode = mode; }
	}
}
