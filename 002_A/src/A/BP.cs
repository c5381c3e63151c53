/*
 * True only when first is strictly later than second; equal gives false.
 */
using System;

namespace A
{
	internal sealed class BP
	{
		internal static bool A(DateTime first, DateTime second) { return first > second; }
	}
}
