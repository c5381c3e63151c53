/*
 * Finishes a crypto transform over count bytes from offset, returning new output.
 */
using System.Security.Cryptography;

namespace A
{
	internal sealed class IP
	{
		internal static byte[] A(ICryptoTransform transform, byte[] bytes, int offset, int count) { return transform.TransformFinalBlock(bytes, offset, count); }
	}
}
