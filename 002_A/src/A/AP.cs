/*
 * Gives later minus earlier as a TimeSpan, negative if reversed.
 */
using System;

namespace A
{
	internal sealed class AP
	{
		internal static TimeSpan A(DateTime later, DateTime earlier) { return later - earlier; }
	}
}
