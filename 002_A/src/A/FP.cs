/*
 * Encodes the whole string into a new byte array with encoding.
 */
using System.Text;

namespace A
{
	internal sealed class FP
	{
		internal static byte[] A(Encoding encoding, string value) { return encoding.GetBytes(value); }
	}
}
