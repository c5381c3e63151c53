/*
 * Reads the LicenseKey string of a System.ComponentModel License object.
 */
using System.ComponentModel;

namespace A
{
	internal sealed class DO
	{
		internal static string A(License license) { return license.LicenseKey; }
	}
}
