/*
 * Decodes a Base64 string to bytes; malformed input throws FormatException.
 */
using System;

namespace A
{
	internal sealed class PP
	{
		internal static byte[] A(string value) { return Convert.FromBase64String(value); }
	}
}
