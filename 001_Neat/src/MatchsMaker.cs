/*
 * Scores how well two strings match. It splits both into tokens, builds a word-to-word similarity
 * matrix and lets BipartiteMatcher choose the best pairing of tokens. The constructor does all of
 * this work at once, swapping sides so the shorter token list is always on the left; GetScore then
 * only runs the matcher. If either input is null or empty, no tokens are made and the score is 0.
 */
using findsimilartext;
using Singletons;

namespace Neat
{
    public class MatchsMaker
    {
        string m_left ;
        string m_right ;
        string[] m_tokensLeft;
        string[] m_tokensRight;
        int m_iLeftLength ;
        int m_iRightLength  ;
        float[,] m_scoreMap ;
        Similarity m_similarity ;
        bool m_accentInsensitive = false;

        public MatchsMaker(string left, string right): this(left, right, false) 
        {
            
        }
        
        public MatchsMaker(string left, string right, bool accentInsensitive)
        {
            if (string.IsNullOrEmpty(left) || string.IsNullOrEmpty(right)) 
                return;

            m_accentInsensitive = accentInsensitive;

            m_left = left;
            m_right = right;

            compareTags();

        }

       private void compareTags()
        {
            ISimilarityMeasure similarity = WordSimilarity.Similarity;
            m_similarity = new Similarity(similarity.GetSimilarity);

            Tokeniser tokeniser = new Tokeniser();

            m_tokensLeft = tokeniser.Tokenise(m_left);

            m_tokensRight = tokeniser.Tokenise(m_right);

            // The swap keeps the rows no more than the columns. For example, 3 left tokens and 2
            // right tokens become a 2-by-3 map.
            if (m_tokensLeft.Length > m_tokensRight.Length)
            {
                string[] tok = m_tokensLeft;
                m_tokensLeft = m_tokensRight;
                m_tokensRight = tok;
                string str = m_left;
                m_left = m_right;
                m_right = str;
            }

            // These hold the last index, not the count, so the map allocation and the loops add 1
            // back.
            m_iLeftLength = m_tokensLeft.Length-1;
            m_iRightLength = m_tokensRight.Length -1;

            calculateScoreMap();
        }

        private void calculateScoreMap()
        {
            // allocate multi-dimension array
            m_scoreMap = new float[m_iLeftLength+1, m_iRightLength+1];

            for (int i = 0; i <= m_iLeftLength; i++)
            {
                for (int j = 0; j <= m_iRightLength; j++)
                {
                    // Each cell holds the similarity of left token i and right token j, measured
                    // by the shared WordSimilarity measure.
                    m_scoreMap[i, j] = m_similarity(m_tokensLeft[i], m_tokensRight[j]);
                }
            }
            
        }

        public float GetScore()
        {
            // This covers the constructor's early return, where the token arrays stay null.
            if (m_tokensLeft == null || m_tokensLeft.Length == 0 || m_tokensRight == null || m_tokensRight.Length == 0)
            {
                return 0.0f;
            }

            BipartiteMatcher matcher = BipartiteMatcher.GetInstance(m_tokensLeft, m_tokensRight, m_scoreMap);
            
            return matcher.Score;
        }

        public float Score
        {
            get
            {
                // The matching is run again on every read.
                return GetScore();
            }
        }
    }
}
