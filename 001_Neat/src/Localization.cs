using Singletons;

namespace Neat
{
    /// <summary>
    /// Texts of the main window under names; they are the string table's entries for the same
    /// captions (FormMain.14 sets the save button from 8244 and 8269 too).
    /// </summary>
    public static class Localization
    {
        public static class Strings
        {
            /// <summary>
            /// The save button's caption once the user has decided on a song's result.
            /// </summary>
            public static string hideAlternativeMatches
            {
                get { return StringTable.ReadString(8244); }
            }

            /// <summary>
            /// The save button's caption while a song's result is undecided.
            /// </summary>
            public static string showMoreSearchResults
            {
                get { return StringTable.ReadString(8269); }
            }
        }
    }
}
