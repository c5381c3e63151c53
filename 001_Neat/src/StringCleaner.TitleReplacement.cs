using System.Text.RegularExpressions;

namespace Neat
{
    public partial class StringCleaner
    {
        /// <summary>
        /// Cleans a name for a web search; the same as FullClean.
        /// </summary>
        public string Clean(string input)
        {
            return FullClean(input);
        }

        /// <summary>
        /// Cleans a title for a search in the iTunes Store; the same as FullCleanforItunesFilter.
        /// </summary>
        public string TitleReplacement(string input)
        {
            return FullCleanforItunesFilter(input);
        }

        /// <summary>
        /// Clears common junk: the "feat." / "ft." / "featuring" credit words and, when asked,
        /// the ampersand and the vs. abbreviation.
        /// </summary>
        /// <param name="input">Text to be cleaned.</param>
        /// <param name="removeAmpersandandVS">
        /// If set to <c>true</c> removes the ampersand or the vs. abbreviation from the string.
        /// </param>
        /// <returns>Returns the cleaned string.</returns>
        private string rep1(string input, bool removeAmpersandandVS)
        {
            input = Regex.Replace(input, @"\b(feat\.?|ft\.|featuring)(?=\s|$)", " ", RegexOptions.IgnoreCase);
            if (removeAmpersandandVS)
            {
                input = Regex.Replace(input, @"&|\bvs\.?(?=\s|$)", " ", RegexOptions.IgnoreCase);
            }
            return input;
        }
    }
}
