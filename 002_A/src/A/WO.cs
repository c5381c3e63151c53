/*
 * Returns the string upper-cased with invariant culture rules.
 */
namespace A
{
	internal sealed class WO
	{
		internal static string A(string value) { return value.ToUpperInvariant(); }
	}
}
