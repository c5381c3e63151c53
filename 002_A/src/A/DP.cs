/*
 * Encodes bytes as a Base64 string; null bytes throw ArgumentNullException.
 */
using System;

namespace A
{
	internal sealed class DP
	{
		internal static string A(byte[] bytes) { return Convert.ToBase64String(bytes); }
	}
}
