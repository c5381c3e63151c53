/*
 * Formats the string, putting the one argument into its {0} placeholders.
 */
namespace A
{
	internal sealed class XP
	{
		internal static string A(string format, object arg) { return string.Format(format, arg); }
	}
}
