/*
 * Writes a named value into an already open registry key.
 */
using Microsoft.Win32;

namespace A
{
	internal sealed class ZP
	{
		internal static void A(RegistryKey key, string name, object value) { key.SetValue(name, value); }
	}
}
