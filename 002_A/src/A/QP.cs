/*
 * Compares two strings under the given rule; the result is negative, zero or positive.
 */
using System;

namespace A
{
	internal sealed class QP
	{
		internal static int A(string first, string second, StringComparison comparison) { return string.Compare(first, second, comparison); }
	}
}
