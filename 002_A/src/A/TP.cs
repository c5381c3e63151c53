/*
 * Reads the named value from the registry key, or null when absent.
 */
using Microsoft.Win32;

namespace A
{
	internal sealed class TP
	{
		internal static object A(RegistryKey key, string name) { return key.GetValue(name); }
	}
}
