/*
 * Thin wrapper that hands a format string and argument array to string.Format.
 */
namespace A
{
	internal sealed class LO
	{
		internal static string A(string format, object[] args) { return string.Format(format, args); }
	}
}
