using System;
using System.Text;
using System.Text.RegularExpressions;
using Singletons;

namespace Neat
{
    /// <summary>
    /// Used for string cleaning.
    /// </summary>
    public partial class StringCleaner
    {
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public StringCleaner()
        { }

        #region Cleaners

        /// <summary>
        /// Removes common strings of poor-quality metadata.
        /// </summary>
        /// <param name="input">Text to be cleaned.</param>
        /// <returns>Retrurns the cleaned string.</returns>
        public string FullClean(string input)
        {
            if (String.IsNullOrEmpty(input))
            {
                return input;
            }
            // The steps run in order: junk removal, then character replacement, then whitespace
            // normalising, then lower-casing. Later steps see the output of earlier ones.
            input = rep1(input);// Clean up common junk
            input = Scratch(input);// misc cleaning
            input = removeSpaces(input);// Clean up spaces
            input = lowerCase(input);// Lower the case
            input = punctuation(input);// Clean up punctuation and symbols
            input = trim(input);// Trim the remaining whitespace. All done.
            return input;// return
        }

        /// <summary>
        /// Simple string edit to remove apostrophes.
        /// </summary>
        /// <param name="input">Text to be cleaned.</param>
        /// <returns>Returns the cleaned string.</returns>
        public string removeApostrophy(string input)
        {
            if (String.IsNullOrEmpty(input))
            {
                return input;
            }
            input = input.Replace("'", "");// Clean up apostrophies.
            return input;
        }

        /// <summary>
        /// Replaces whitespace characters in the string.
        /// </summary>
        /// <param name="input">Text to be cleaned.</param>
        /// <returns>Returns the cleaned string.</returns>
        private string removeSpaces(string input)
        {
            // Each whitespace character found is replaced everywhere in the string with an
            // ordinary space. The length never changes, so the index stays valid.
            int I = 0;
            while (I < input.Length)
            {
                if (char.IsWhiteSpace(input[I]))
                {
                    string Instr = input;
                    char charC = input[I];
                    input = Instr.Replace(charC.ToString(), " ");
                }
                I++;
            }
            return input;
        }

        /// <summary>
        /// Lowers the case of the string.
        /// </summary>
        /// <param name="input">Text to be cleaned.</param>
        /// <returns>Returns the cleaned string.</returns>
        private string lowerCase(string input)
        {
            input = input.ToLower();
            return input;
        }

        /// <summary>
        /// Removes specific terms that may appear in a metadata string.
        /// </summary>
        /// <param name="input">Text to be cleaned.</param>
        /// <returns>Returns the cleaned string.</returns>
        private string punctuation(string input)
        {
            // Everything outside ASCII letters and digits becomes a space, including accented
            // letters and apostrophes.
            Regex reg = new Regex("[^a-zA-Z0-9]");// keep letters, nums, symbols, and nbsp chars
            input = reg.Replace(input, " ");// Replace the matches in input with space
            reg = new Regex(@"\p{M}");// handle non standard accents
            input = reg.Replace(input, " ");
            return input;
        }

        /// <summary>
        /// Removes specific terms that may appear in metadata.
        /// </summary>
        /// <param name="input">Text to be cleaned.</param>
        /// <returns>Returns the cleaned string.</returns>
        private string Scratch(string input)
        {
            string s0 = "from file,";
            string s1 = "                     ";
            StringBuilder sb;
            sb = new StringBuilder(input);
            // The term s0 is replaced, case-sensitively and wherever it occurs, by as many
            // characters of s1. s1 must be at least as long as s0.
            sb = sb.Replace(s0, s1.Substring(0, s0.Length));// replace the matching term
            // The URL-encoded square brackets become spaces.
            sb = sb.Replace("%5B", " ");
            sb = sb.Replace("%5D", " ");
            return sb.ToString();
        }

        /// <summary>
        /// Collapses the spacing and trims the string.
        /// </summary>
        /// <param name="input">Text to be cleaned.</param>
        /// <returns>Returns the cleaned string.</returns>
        private string trim(string input)
        {
            // Runs after every other step so the spaces they leave behind are collapsed and
            // trimmed.
            input = Regex.Replace(input, StringTable.ReadString(9), " ");
            input = input.Trim();
            return input;
        }

        /// <summary>
        /// Clears redundant text.
        /// </summary>
        /// <param name="input">Text to be cleaned.</param>
        /// <returns>Returns the cleaned string.</returns>
        private string rep1(string input)
        {
            return rep1(input, true);
        }

        #endregion

        #region Itunes Filter Cleaners

        /// <summary>
        /// Removes common strings of poor-quality metadata.
        /// </summary>
        /// <param name="input">Text to be cleaned.</param>
        /// <returns>Returns the cleaned string.</returns>
        public string FullCleanforItunesFilter(string input)
        {
            return FullCleanforItunesFilter(input, true);
        }

        /// <summary>
        /// Removes common strings of poor-quality metadata for iTunes filtering.
        /// </summary>
        /// <param name="input">Text to be cleaned.</param>
        /// <param name="removeAmpersandandVS">
        /// If set to <c>true</c> removes the ampersand or the vs. abbreviation from the string.
        /// </param>
        /// <returns>Returns the cleaned string.</returns>
        public string FullCleanforItunesFilter(string input, bool removeAmpersandandVS)
        {
            if (String.IsNullOrEmpty(input))
            {
                return input;
            }
            // Brackets are removed before anything else, while the original bracket characters are
            // still present for later steps to act on.
            input = CleanBraketContentsforItunesFilter(input);// Clean up brakets
            input = rep1(input, removeAmpersandandVS); // Clean up common junk
            input = Scratch(input);// misc cleaning
            input = removeSpaces(input);// Clean up spaces
            input = lowerCase(input);// Lower the case
            // Runs after lowerCase, so the anchored patterns also catch capitalised forms. Only
            // the very start of the string is affected.
            input = remLeadingAnd(input, removeAmpersandandVS);// Clean beginning and
            input = remFeature(input, removeAmpersandandVS);
            input = trim(input);// Trim the remaining whitespace. All done.
            return input;// return
        }

        /// <summary>
        /// Removes information contained in brackets.
        /// </summary>
        /// <param name="input">Text to be cleaned.</param>
        /// <returns>Returns the cleaned string.</returns>
        public string CleanBraketContentsforItunesFilter(string input)
        {
            // This removes everything from the first '(' to the last ')', inclusive, even across
            // several groups. For example, "Song (Live) x (Demo)" becomes "Song ".
            int p = input.IndexOf("(");// Get characters in brackets (Remastered 2009), clean up brackets
            int q = input.LastIndexOf(")");
            // r is positive only when the last closing bracket comes after the first opening one.
            // Otherwise nothing is removed.
            int r = q - p + 1;
            if (p != -1)
            {
                if (q != -1 && r > 0)
                {
                    // Replace removes every occurrence of the extracted text, not only the one at
                    // position p.
                    input = input.Replace(input.Substring(p, r), string.Empty);
                }
            }

            // The same first-to-last rule applies to square brackets, using the string already
            // stripped of parentheses.
            p = input.IndexOf("[");// Get characters in brackets (Remastered 2009), clean up brackets
            q = input.LastIndexOf("]");
            r = q - p + 1;
            if (p != -1 && q != -1 && r > 0)
            {
                input = input.Replace(input.Substring(p, r), string.Empty);
            }

            // The same first-to-last rule applies to angle brackets.
            p = input.IndexOf("<");// Get characters in brackets (Remastered 2009), clean up brackets
            q = input.LastIndexOf(">");
            r = q - p + 1;
            if (p != -1 && q != -1 && r > 0)
            {
                input = input.Replace(input.Substring(p, r), string.Empty);
            }

            return input;
        }
        /// <summary>
        /// Removes certain phrases at the start of strings.
        /// </summary>
        /// <param name="input">Text to be cleaned.</param>
        /// <param name="removeAmpersandandVS">
        /// When set to <c>true</c> removes ampersands and the vs. abbreviation.
        /// </param>
        /// <returns>Returns the cleaned string.</returns>
        private string remLeadingAnd(string input, bool removeAmpersandandVS)
        {
            Regex reg = null;
            if (removeAmpersandandVS)
            {
                reg = new Regex(@"^and\b|^&|^vs\b");
            }
            else
            {
                reg = new Regex(@"^and\b");
            }
            input = reg.Replace(input, string.Empty);// Replace the matches in input with String.Empty
            return input;
        }

        /// <summary>
        /// Replaces matching strings using Regex.
        /// </summary>
        /// <param name="input">Text to be cleaned.</param>
        /// <param name="removeAmpersandandVS">
        /// When set to <c>true</c> uses the full pattern set.
        /// </param>
        /// <returns>Returns the cleaned string.</returns>
        private string remFeature(string input, bool removeAmpersandandVS)
        {
            // Non-alphanumeric ASCII is replaced with spaces before the second pattern runs. The
            // flag only selects which second pattern is used.
            Regex reg = new Regex("[^a-zA-Z0-9]");
            input = reg.Replace(input, " ");
            if (removeAmpersandandVS)
            {
                reg = new Regex(@"\p{M}");
            }
            else
            {
                reg = new Regex(StringTable.ReadString(517));
            }
            input = reg.Replace(input, " ");
            return input;
        }

        #endregion

        #region Rovi Cleaners

        /// <summary>
        /// Removes common strings of poor-quality metadata from album data returned by Rovi.
        /// </summary>
        /// <param name="input">Text to be cleaned.</param>
        /// <returns>Returns the cleaned string.</returns>
        public string FullRoviCleanAlbum(string input)
        {
            if (String.IsNullOrEmpty(input))
            {
                return input;
            }
            input = rep1(input, true);// Clean up common junk
            input = Scratch(input);// misc cleaning
            input = removeSpaces(input);// Clean up spaces
            input = lowerCase(input);// Lower the case
            input = trim(input);// Trim the remaining whitespace. All done.
            return input;// return
        }

        /// <summary>
        /// Removes common strings of poor-quality metadata from artist data returned by Rovi.
        /// </summary>
        /// <param name="input">Text to be cleaned.</param>
        /// <returns>Returns the cleaned string.</returns>
        public string FullRoviCleanArtist(string input)
        {
            if (String.IsNullOrEmpty(input))
            {
                return input;
            }
            input = rep1(input, true);// Clean up common junk
            input = Scratch(input);// misc cleaning
            input = removeSpaces(input);// Clean up spaces
            input = lowerCase(input);// Lower the case
            // This is an extra pass after lower-casing that the album variant does not have.
            input = rep2(input);// Specific formatting
            input = trim(input);// Trim the remaining whitespace. All done.
            return input;// return
        }

        /// <summary>
        /// Replaces matching strings using Regex.
        /// </summary>
        /// <param name="input">Text to be cleaned.</param>
        /// <returns>Returns the cleaned string.</returns>
        private string rep2(string input)
        {
            Regex reg = new Regex(StringTable.ReadString(803));
            input = reg.Replace(input, " ");
            return input;
        }

        #endregion

        #region Web Queries and Local Searches

        /// <summary>
        /// Removes common strings of poor-quality metadata.
        /// </summary>
        /// <param name="input">Text to be cleaned.</param>
        /// <param name="level">
        /// <para>
        /// 0 = No Cleaning
        /// </para>
        /// <para>
        /// 1 = Rough cleaning (not to over clean strings that should not be changed)
        /// </para>
        /// <para>
        /// 2 = Regular cleaning
        /// </para>
        /// <para>
        /// 3 = Heavy cleaning (for improved searches)
        /// </para>
        /// </param>
        /// <returns>Returns the cleaned string.</returns>
        public string FullCleanAlbum(string input, int level)
        {
            // Null or empty input is returned unchanged.
            if (String.IsNullOrEmpty(input))
            {
                return input;
            }
            // Any level outside 1 to 3, including 0, returns the input untouched.
            if (level == 1 || level == 2 || level == 3)
            {
                if (level == 2 || level == 3)
                {
                    // Bracket removal applies only at levels 2 and 3; level 1 keeps bracketed
                    // text.
                    input = CleanBraketContentsforItunesFilter(input);
                }
                input = rep3(input);
                if (level == 3)
                {
                    // At level 3 the text is cut at the first '-' and then at the first '#'. This
                    // runs before junk removal, so it works on the raw characters.
                    input = rep4(input);
                }
                input = rep1(input, true); // Clean up common junk
                input = Scratch(input);// misc cleaning
                input = removeSpaces(input); // Clean up spaces
                input = lowerCase(input); // Lower the case
                // Level 3 uses remFeature, while levels 1 and 2 use the lighter roughClean.
                if (level == 3)
                {
                    input = remFeature(input, true);
                }
                else if (level == 1 || level == 2)
                {
                    input = roughClean(input);
                }
                input = trim(input);// Trim the remaining whitespace. All done.
            }
            return input;// return
        }

        /// <summary>
        /// Clean up album duplication (TP-Match) and ' - '
        /// </summary>
        /// <param name="input">Text to be cleaned.</param>
        /// <returns>Returns the cleaned string.</returns>
        private string rep4(string input)
        {
            // Everything from the first '-' onward is dropped, so "Abc - Live" becomes "Abc ". A
            // hyphen inside a word also truncates.
            if (input.Contains("-"))
            {
                input = input.Substring(0, input.IndexOf("-"));
            }
            // After the hyphen cut, the text is also truncated at the first '#', if one remains.
            if (input.Contains("#"))
            {
                input = input.Substring(0, input.IndexOf("#"));
            }
            return input;
        }

        /// <summary>
        /// Removes matching endings.
        /// </summary>
        /// <param name="input">Text to be cleaned.</param>
        /// <returns>Returns the cleaned string.</returns>
        private string rep3(string input)
        {
            if (Regex.IsMatch(input, @"\s?(\-)\s?(Remastered|Expanded|Deluxe|Anniversary|10th\s+Anniversary|15th\s+Anniversary|20th\s+Anniversary|25th\s+Anniversary|Bonus|Special|re-recorded|re-issue|re-press|19..\s+Digital\s+Re-Mix\s+&\s+Re-Master)\s?$", RegexOptions.IgnoreCase))
            {
                input = input.Substring(0, Regex.Match(input, @"\s?(\-)\s?(Remastered|Expanded|Deluxe|Anniversary|10th\s+Anniversary|15th\s+Anniversary|20th\s+Anniversary|25th\s+Anniversary|Bonus|Special|re-recorded|re-issue|re-press|19..\s+Digital\s+Re-Mix\s+&\s+Re-Master)\s?$", RegexOptions.IgnoreCase).Index);
            }
            else if (Regex.IsMatch(input, @"\s?(Remastered|Expanded|Deluxe|Anniversary|10th\s+Anniversary|15th\s+Anniversary|20th\s+Anniversary|25th\s+Anniversary|Bonus|Special|re-recorded|re-issue|re-press)\s?(Edition|Version|Release|remaster)\s?$", RegexOptions.IgnoreCase))
            {
                input = input.Substring(0, Regex.Match(input, @"\s?(Remastered|Expanded|Deluxe|Anniversary|10th\s+Anniversary|15th\s+Anniversary|20th\s+Anniversary|25th\s+Anniversary|Bonus|Special|re-recorded|re-issue|re-press)\s?(Edition|Version|Release|remaster)\s?$", RegexOptions.IgnoreCase).Index);
            }
            else if (Regex.IsMatch(input, @"\s?(International|UK|US|Japanese|French|Australian|German|Italian|Bestbuy|Europe|European)\s?(Version|Edition|Release)\s?$", RegexOptions.IgnoreCase))
            {
                input = input.Substring(0, Regex.Match(input, @"\s?(International|UK|US|Japanese|French|Australian|German|Italian|Bestbuy|Europe|European)\s?(Version|Edition|Release)\s?$", RegexOptions.IgnoreCase).Index);
            }
            return input;
        }

        /// <summary>
        /// Replaces matching strings using Regex.
        /// </summary>
        /// <param name="input">Text to be cleaned.</param>
        /// <returns>Returns the cleaned string.</returns>
        private string roughClean(string input)
        {
            Regex reg = new Regex(StringTable.ReadString(669));
            input = reg.Replace(input, " ");
            return input;
        }

        #endregion
    }
}
