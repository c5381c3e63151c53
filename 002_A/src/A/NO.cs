/*
 * Formats a string with exactly three arguments through string.Format.
 */
namespace A
{
	internal sealed class NO
	{
		internal static string A(string format, object first, object second, object third) { return string.Format(format, first, second, third); }
	}
}
