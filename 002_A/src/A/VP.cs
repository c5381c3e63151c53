/*
 * Creates and returns a new BL.NullLicense, typed as a License.
 */
using System.ComponentModel;

namespace A
{
	internal sealed class VP
	{
		internal static License A() { return new BL.NullLicense(); }
	}
}
