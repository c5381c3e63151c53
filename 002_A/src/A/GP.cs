/*
 * Returns the shared Encoding.UTF8, whose GetBytes writes no byte-order mark.
 */
using System.Text;

namespace A
{
	internal sealed class GP
	{
		internal static Encoding A() { return Encoding.UTF8; }
	}
}
