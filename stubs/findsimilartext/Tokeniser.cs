// Stand-in for findsimilartext.Tokeniser (the text-similarity library MatchsMaker uses): splits a
// title into lower-case word tokens.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace findsimilartext
{
    public class Tokeniser
    {
        /// <summary>The runs of letters and digits in the text, lower-cased; punctuation and spaces separate them.</summary>
        public string[] Tokenise(string text)
        {
            List<string> tokens = new List<string>();
            StringBuilder token = new StringBuilder();
            foreach (char c in (text ?? "") + " ")
            {
                if (char.IsLetterOrDigit(c))
                    token.Append(char.ToLower(c, CultureInfo.InvariantCulture));
                else if (token.Length > 0)
                {
                    tokens.Add(token.ToString());
                    token.Length = 0;
                }
            }
            return tokens.ToArray();
        }
    }
}
