// Stand-in for the library's table of hidden strings, like Singletons.StringTable in the program:
// the table is not in this source, so each id gives a placeholder made of the letter X and the id
// (e.g. "X187"), the same every time. Nothing here decodes or derives a real string.
namespace A
{
	internal sealed class XN
	{
		internal static string A(int id) { return "X" + id; }
	}
}
