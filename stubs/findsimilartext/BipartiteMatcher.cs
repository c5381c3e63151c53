// Stand-in for findsimilartext.BipartiteMatcher (the text-similarity library MatchsMaker uses):
// pairs each left token with a distinct right token so the summed scores are highest
// (Hungarian method), and reports that sum against the tokens' total length.
using System;

namespace findsimilartext
{
    public class BipartiteMatcher
    {
        private readonly float score;

        private BipartiteMatcher(string[] left, string[] right, float[,] scoreMap)
        {
            int n = left.Length, m = right.Length;
            // Rows 1..n (left) are assigned to columns 1..m (right), n <= m, at least cost -score.
            double[] u = new double[n + 1], v = new double[m + 1];
            int[] p = new int[m + 1], way = new int[m + 1];
            for (int i = 1; i <= n; i++)
            {
                p[0] = i;
                int j0 = 0;
                double[] minv = new double[m + 1];
                bool[] used = new bool[m + 1];
                for (int j = 0; j <= m; j++)
                    minv[j] = double.MaxValue;
                do
                {
                    used[j0] = true;
                    int i0 = p[j0], j1 = 0;
                    double delta = double.MaxValue;
                    for (int j = 1; j <= m; j++)
                    {
                        if (used[j])
                            continue;
                        double cur = -scoreMap[i0 - 1, j - 1] - u[i0] - v[j];
                        if (cur < minv[j])
                        {
                            minv[j] = cur;
                            way[j] = j0;
                        }
                        if (minv[j] < delta)
                        {
                            delta = minv[j];
                            j1 = j;
                        }
                    }
                    for (int j = 0; j <= m; j++)
                    {
                        if (used[j])
                        {
                            u[p[j]] += delta;
                            v[j] -= delta;
                        }
                        else
                            minv[j] -= delta;
                    }
                    j0 = j1;
                } while (p[j0] != 0);
                do
                {
                    int j1 = way[j0];
                    p[j0] = p[j1];
                    j0 = j1;
                } while (j0 != 0);
            }
            float total = 0f;
            for (int j = 1; j <= m; j++)
                if (p[j] != 0)
                    total += scoreMap[p[j] - 1, j - 1];
            int length = 0;
            foreach (string token in left)
                length += token.Length;
            foreach (string token in right)
                length += token.Length;
            score = length == 0 ? 0f : Math.Min(1f, 2f * total / length);
        }

        /// <summary>Matches left.Length tokens against at least as many right tokens; scoreMap[i, j] scores left[i] with right[j].</summary>
        public static BipartiteMatcher GetInstance(string[] left, string[] right, float[,] scoreMap)
        {
            return new BipartiteMatcher(left, right, scoreMap);
        }

        /// <summary>Twice the best matched total over the length of all tokens: 1 when both sides hold the same words.</summary>
        public float Score
        {
            get { return score; }
        }
    }
}
