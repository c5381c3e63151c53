/*
 * Joins three strings with string.Concat; null arguments count as empty.
 */
namespace A
{
	internal sealed class MO
	{
		internal static string A(string first, string second, string third) { return string.Concat(first, second, third); }
	}
}
