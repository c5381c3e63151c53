/*
 * Creates or opens the writable subkey at path under key.
 */
using Microsoft.Win32;

namespace A
{
	internal sealed class CQ
	{
		internal static RegistryKey A(RegistryKey key, string path) { return key.CreateSubKey(path); }
	}
}
