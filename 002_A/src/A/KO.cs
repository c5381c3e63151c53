/*
 * Compares two strings ordinally by value; two nulls count as equal.
 */
namespace A
{
	internal sealed class KO
	{
		internal static bool A(string first, string second) { return first == second; }
	}
}
