/*
 * Returns the month, 1 to 12, of the given date, passed by reference.
 */
using System;

namespace A
{
	internal sealed class PO
	{
		internal static int A(ref DateTime date) { return date.Month; }
	}
}
