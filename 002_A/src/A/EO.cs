/*
 * Builds, without throwing it, a LicenseException for type, instance and message.
 */
using System;
using System.ComponentModel;

namespace A
{
	internal sealed class EO
	{
		internal static Exception A(Type type, object instance, string message) { return new LicenseException(type, instance, message); }
	}
}
