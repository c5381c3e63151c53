/*
 * Decodes a byte array to text with the caller's chosen Encoding.
 */
using System.Text;

namespace A
{
	internal sealed class NP
	{
		internal static string A(Encoding encoding, byte[] bytes) { return encoding.GetString(bytes); }
	}
}
