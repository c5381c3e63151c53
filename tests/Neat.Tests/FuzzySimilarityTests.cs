/*
 * Checks both scores of FuzzySimilarity. ComputeScore gives 100 for names equal but for case, less
 * for a longer near name and still more than for an unrelated one; DecideCosineSimilarity gives 50
 * or more to a hyphenated title sharing the searched words and 0 to one sharing none.
 */
using Neat;
using Xunit;

public class FuzzySimilarityTests
{
    [Fact]
    public void AStoreNameCloseToTheAlbumScoresAboveAFarOne()
    {
        FuzzySimilarity similarity = new FuzzySimilarity();

        int same = similarity.ComputeScore("abbey road", "Abbey Road");
        int close = similarity.ComputeScore("abbey road", "Abbey Road (Remastered)");
        int far = similarity.ComputeScore("abbey road", "Let It Be");

        Assert.Equal(100, same);
        Assert.True(close > far, close + " <= " + far);
        Assert.True(close < same);
    }

    [Fact]
    public void APageTitleWithTheSearchedWordsIsKeptAndAnotherIsNot()
    {
        FuzzySimilarity similarity = new FuzzySimilarity();

        int match = similarity.DecideCosineSimilarity("the beatles abbey road", "Abbey-Road-Beatles");
        int far = similarity.DecideCosineSimilarity("the beatles abbey road", "Mozart-Requiem-Karajan");

        Assert.True(match >= 50, "match scored " + match);
        Assert.Equal(0, far);
    }
}
