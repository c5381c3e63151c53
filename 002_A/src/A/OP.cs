/*
 * Creates a decryptor from the given Triple DES provider's current key and IV.
 */
using System.Security.Cryptography;

namespace A
{
	internal sealed class OP
	{
		internal static ICryptoTransform A(TripleDESCryptoServiceProvider des) { return des.CreateDecryptor(); }
	}
}
