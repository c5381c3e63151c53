/*
 * Disposes the given license object, releasing what it holds.
 */
using System.ComponentModel;

namespace A
{
	internal sealed class SP
	{
		internal static void A(License license) { license.Dispose(); }
	}
}
