/*
 * Writes a registry key's pending changes to storage through RegistryKey.Flush.
 */
using Microsoft.Win32;

namespace A
{
	internal sealed class AQ
	{
		internal static void A(RegistryKey key) { key.Flush(); }
	}
}
