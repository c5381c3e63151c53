/*
 * Compares two time spans; true only when the first is strictly longer.
 */
using System;

namespace A
{
	internal sealed class ZO
	{
		internal static bool A(TimeSpan first, TimeSpan second) { return first > second; }
	}
}
