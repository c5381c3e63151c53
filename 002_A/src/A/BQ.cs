/*
 * Deletes a registry value; throwOnMissing decides whether a missing name throws.
 */
using Microsoft.Win32;

namespace A
{
	internal sealed class BQ
	{
		internal static void A(RegistryKey key, string name, bool throwOnMissing) { key.DeleteValue(name, throwOnMissing); }
	}
}
