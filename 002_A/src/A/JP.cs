/*
 * Makes an encryptor from the provider's current key, IV and Mode.
 */
using System.Security.Cryptography;

namespace A
{
	internal sealed class JP
	{
		internal static ICryptoTransform A(TripleDESCryptoServiceProvider des) { return des.CreateEncryptor(); }
	}
}
