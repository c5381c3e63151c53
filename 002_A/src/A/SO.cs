/*
 * Returns the type's full name, including its namespace and any nesting.
 */
using System;

namespace A
{
	internal sealed class SO
	{
		internal static string A(Type type) { return type.FullName; }
	}
}
