/*
 * Opens the subkey at path, writable on request; null when absent.
 */
using Microsoft.Win32;

namespace A
{
	internal sealed class DQ
	{
		internal static RegistryKey A(RegistryKey key, string path, bool writable) { return key.OpenSubKey(path, writable); }
	}
}
