/*
 * Disposes the given object; a null argument throws NullReferenceException.
 */
using System;

namespace A
{
	internal sealed class CP
	{
		internal static void A(IDisposable value) { value.Dispose(); }
	}
}
