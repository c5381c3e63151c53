/*
 * Parses a string as an int; bad format or overflow throws.
 */
namespace A
{
	internal sealed class TO
	{
		internal static int A(string value) { return int.Parse(value); }
	}
}
