using System;
using System.Collections.Generic;

namespace Neat
{
    /// <summary>
    /// Used for comparison of the similarity between strings.
    /// </summary>
    public class SimilarityTool
    {
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public SimilarityTool()
        { }

        /// <summary>
        /// Computes and returns the degree of similarity between strings.
        /// </summary>
        /// <param name="str1">First string.</param>
        /// <param name="str2">Second string.</param>
        /// <returns>Similarity of strings.</returns>
        public double CompareStrings(string str1, string str2)
        {
            // Sanity check
            if (String.IsNullOrEmpty(str1) || String.IsNullOrEmpty(str2))
            {
                return 0.0;
            }
            // Both sides are upper-cased, so the score ignores letter case.
            List<string> pairs1 = WordLetterPairs(str1.ToUpper());
            List<string> pairs2 = WordLetterPairs(str2.ToUpper());
            int intersection = 0;
            // The denominator counts every pair from both strings, duplicates included.
            int union = pairs1.Count + pairs2.Count;
            // Each matched pair is removed from pairs2, so a pair can be counted at most as often
            // as it occurs on both sides.
            for (int i = 0; i < pairs1.Count; i++)
            {
                for (int j = 0; j < pairs2.Count; j++)
                {
                    if (pairs1[i] == pairs2[j])
                    {
                        intersection++;
                        pairs2.RemoveAt(j);// Must remove the match to prevent "GGGG" from appearing to match "GG" with 100% success
                        break;
                    }
                }
            }
            // Twice the shared pairs over all pairs gives a score from 0 to 1. For example, FRANCE
            // and FRENCH share FR and NC, so the score is 2*2/10 = 0.4.
            return (2.0 * intersection) / union;
        }

        /// <summary>
        /// Gets all adjacent letter-pairs from string.
        /// </summary>
        /// <param name="str">Input string.</param>
        /// <returns>List of adjacent letter-pairs found within string.</returns>
        private List<string> WordLetterPairs(string str)
        {
            List<string> pairs = new List<string>();
            // Splitting on single spaces only means pairs never span two words. Runs of spaces
            // yield empty tokens, which are skipped below.
            string[] words = str.Split(' ');// Tokenize the supplied string into an array of words
            for (int w = 0; w < words.Length; w++)// For each word, build a list of adjacent-letter-pairs
            {
                if (!String.IsNullOrEmpty(words[w]))
                {
                    string[] pairsInWord = LetterPairs(words[w]);
                    for (int p = 0; p < pairsInWord.Length; p++)
                    {
                        pairs.Add(pairsInWord[p]);
                    }
                }
            }
            return pairs;
        }

        /// <summary>
        /// Gets all letter-pairs from string.
        /// </summary>
        /// <param name="str">Input string.</param>
        /// <returns>Array of letter pairs.</returns>
        private string[] LetterPairs(string str)
        {
            // A word of n characters gives n-1 overlapping pairs, so a one-letter word contributes
            // none.
            int count = str.Length - 1;
            string[] pairs = new string[count];
            for (int i = 0; i < count; i++)
            {
                pairs[i] = str.Substring(i, 2);
            }
            return pairs;
        }
    }
}
