/*
 * Tests two strings for ordinal equality; two nulls count as equal.
 */
namespace A
{
	internal sealed class UP
	{
		internal static bool A(string first, string second) { return string.Equals(first, second); }
	}
}
