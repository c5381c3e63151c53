/*
 * Returns the string without its leading and trailing white space.
 */
namespace A
{
	internal sealed class XO
	{
		internal static string A(string value) { return value.Trim(); }
	}
}
