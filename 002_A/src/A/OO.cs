/*
 * Returns the year of the given date, which is passed by reference.
 */
using System;

namespace A
{
	internal sealed class OO
	{
		internal static int A(ref DateTime date) { return date.Year; }
	}
}
