/*
 * Declares a contract that scores how alike two strings are, as a float.
 */
namespace Singletons
{
    internal interface ISimilarityMeasure
    {
        float GetSimilarity(string string1, string string2);
    }
}
