using Neat;

namespace Singletons
{
    /// <summary>
    /// The measure used to score how alike two words are.
    /// </summary>
    internal static class WordSimilarity
    {
        internal static ISimilarityMeasure Similarity
        {
            get { return new Leven(); }
        }
    }
}
