/*
 * Tests, ordinally and case-sensitively, whether the string contains the part.
 */
namespace A
{
	internal sealed class YO
	{
		internal static bool A(string value, string part) { return value.Contains(part); }
	}
}
