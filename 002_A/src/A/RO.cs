/*
 * Returns the current date and time as local time.
 */
using System;

namespace A
{
	internal sealed class RO
	{
		internal static DateTime A() { return DateTime.Now; }
	}
}
