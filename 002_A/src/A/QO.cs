/*
 * Returns the day of the month of the given date, passed by reference.
 */
using System;

namespace A
{
	internal sealed class QO
	{
		internal static int A(ref DateTime date) { return date.Day; }
	}
}
