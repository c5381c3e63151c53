/*
 * Returns a copy with every occurrence of one character replaced.
 */
namespace A
{
	internal sealed class VO
	{
		internal static string A(string value, char oldChar, char newChar) { return value.Replace(oldChar, newChar); }
	}
}
