/*
 * Splits on any separator character; adjacent separators yield empty entries.
 */
namespace A
{
	internal sealed class UO
	{
		internal static string[] A(string value, char[] separators) { return value.Split(separators); }
	}
}
