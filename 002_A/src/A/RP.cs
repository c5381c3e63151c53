/*
 * Builds an ArgumentException with the message and returns it without throwing.
 */
using System;

namespace A
{
	internal sealed class RP
	{
		internal static Exception A(string message) { return new ArgumentException(message); }
	}
}
