/*
 * Returns the string's length in UTF-16 chars; a null string throws.
 */
namespace A
{
	internal sealed class FO
	{
		internal static int A(string value) { return value.Length; }
	}
}
