/*
 * Computes the Levenshtein edit distance between two strings with a dynamic-programming table,
 * then turns that distance into one of two similarity scores. GetSimilarity returns the longer
 * length minus the distance, a count of matching positions. LevenGetSimilarity scales the same
 * result into the range 0 to 1. A null or empty input gives 0 in both.
 */
using System;
using Singletons;

namespace Neat
{
    /// <summary>
    /// Measures how alike two strings are using the Levenshtein edit distance
    /// </summary>
    public class Leven : ISimilarityMeasure
    {
        public Leven()
        {
        }

        private int Minimum(int first, int second, int third)
        {
            return Math.Min(Math.Min(first, second), third);
        }

        private int ComputeDistance(string source, string target)
        {
            if (String.IsNullOrEmpty(source) || String.IsNullOrEmpty(target))
                return 0;

            int sourceLength = source.Length;
            int targetLength = target.Length;
            // Cell [i, j] holds the distance between the first i characters of source and the
            // first j of target; the extra row and column stand for the empty prefix.
            int[,] distances = new int[sourceLength + 1, targetLength + 1];
            int cost = 0;

            // Turning a prefix into the empty string costs one deletion per character, so the
            // first column and row count upward from 0.
            for (int i = 0; i <= sourceLength; i++)
                distances[i, 0] = i;
            for (int j = 0; j <= targetLength; j++)
                distances[0, j] = j;

            for (int i = 1; i <= sourceLength; i++)
            {
                for (int j = 1; j <= targetLength; j++)
                {
                    cost = target.Substring(j - 1, 1) == source.Substring(i - 1, 1) ? 0 : 1;
                    // Takes the cheapest of a deletion, an insertion, or a substitution that is
                    // free when the two characters match.
                    distances[i, j] = Minimum(distances[i - 1, j] + 1, distances[i, j - 1] + 1, distances[i - 1, j - 1] + cost);
                }
            }
            return distances[sourceLength, targetLength];
        }

        public float GetSimilarity(string string1, string string2)
        {
            if (String.IsNullOrEmpty(string1) || String.IsNullOrEmpty(string2))
                return 0f;

            float distance = ComputeDistance(string1, string2);
            float maxLength = string1.Length;
            if (maxLength < string2.Length)
                maxLength = string2.Length;
            // For "kitten" and "sitting" the distance is 3 and the longer length is 7, so this
            // returns 4.
            return maxLength - distance;
        }

        public float LevenGetSimilarity(string string1, string string2)
        {
            if (String.IsNullOrEmpty(string1) || String.IsNullOrEmpty(string2))
                return 0f;

            float distance = ComputeDistance(string1, string2);
            float maxLength = string1.Length;
            if (maxLength < string2.Length)
                maxLength = string2.Length;
            // The distance never exceeds the longer length, so for the same pair this gives 1 -
            // 3/7, about 0.57.
            return 1f - distance / maxLength;
        }
    }
}
