using System;

namespace Neat
{
    /// <summary>
    /// Scores how well a search result's text matches what was searched for, from 0 (nothing
    /// alike) to 100 (the same), with the program's similarity measures.
    /// </summary>
    public class FuzzySimilarity
    {
        /// <summary>
        /// Compares two names as a whole, ignoring case: the better of the letter-pair score
        /// (SimilarityTool) and the edit-distance score (Leven).
        /// </summary>
        public int ComputeScore(string query, string candidate)
        {
            if (string.IsNullOrEmpty(query) || string.IsNullOrEmpty(candidate))
            {
                return 0;
            }
            string left = query.Trim().ToLowerInvariant();
            string right = candidate.Trim().ToLowerInvariant();
            double letterPairs = new SimilarityTool().CompareStrings(left, right);
            double edits = new Leven().LevenGetSimilarity(left, right);
            return ToScale(Math.Max(Scale(letterPairs), Scale(edits)));
        }

        /// <summary>
        /// Decides whether a text is about the searched words, whatever their order: the words
        /// of both are paired up (MatchsMaker) and the pairing's score is returned, or 0 when
        /// fewer than half of them match.
        /// </summary>
        public int DecideCosineSimilarity(string query, string text)
        {
            int score = ToScale(Scale(new MatchsMaker(query, text).Score));
            return score >= 50 ? score : 0;
        }

        private static double Scale(double similarity)
        {
            return double.IsNaN(similarity) ? 0.0 : similarity;
        }

        private static int ToScale(double similarity)
        {
            return (int)Math.Round(Math.Max(0.0, Math.Min(1.0, similarity)) * 100.0);
        }
    }
}
