// Stand-in for the program's hidden string table (its texts, keys, URLs and patterns are hidden
// data that is not in this source). Every id reads as a placeholder made of the letter S and the
// id, e.g. S5897: the same every time for one id, letters and digits only, so it is harmless as a
// regex, a key, a file name or a label.
using System.Globalization;

namespace Singletons
{
    public static class StringTable
    {
        public static string ReadString(int id)
        {
            return "S" + id.ToString(CultureInfo.InvariantCulture);
        }

        public static string GetString(int id)
        {
            return ReadString(id);
        }
    }
}
