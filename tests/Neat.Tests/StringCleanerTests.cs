/*
 * Checks two StringCleaner methods on sample titles: Clean lower-cases text and drops punctuation
 * and filler words, while TitleReplacement also drops bracketed parts and pairing words; each
 * assertion compares only the resulting list of words.
 */
using System;
using Neat;
using Xunit;

public class StringCleanerTests
{
    // Spacing is left to a hidden pattern, so results are compared word by word.
    static string[] Words(string text)
    {
        // RemoveEmptyEntries drops the empty pieces between runs of spaces, so "a  b" gives ["a",
        // "b"].
        return text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void WebSearchNamesAreLowerCasedAndFreedOfJunk()
    {
        StringCleaner cleaner = new StringCleaner();

        Assert.Equal(new[] { "folklore", "mile", "more", "life" }, Words(cleaner.Clean("Folklore: Mile/More Life")));
        Assert.Equal(new[] { "the", "beatles", "billy", "preston" }, Words(cleaner.Clean("The Beatles feat. Billy Preston")));
        // The trailing "from file," must vanish entirely, comma included, leaving three words.
        Assert.Equal(new[] { "live", "at", "leeds" }, Words(cleaner.Clean("Live At Leeds from file,")));
    }

    [Fact]
    public void StoreSearchTitlesLoseBracketsAndPairings()
    {
        StringCleaner cleaner = new StringCleaner();

        Assert.Equal(new[] { "abbey", "road" }, Words(cleaner.TitleReplacement("Abbey Road (Remastered 2009) [Bonus Tracks]")));
        Assert.Equal(new[] { "simon", "garfunkel" }, Words(cleaner.TitleReplacement("Simon & Garfunkel")));
        // The hyphen splits "Jay-Z" into two words, while "vs." disappears.
        Assert.Equal(new[] { "jay", "z", "linkin", "park" }, Words(cleaner.TitleReplacement("Jay-Z vs. Linkin Park")));
        Assert.Equal(new[] { "anderson", "east" }, Words(cleaner.TitleReplacement("Anderson East")));
        // TitleReplacement returns null for null input rather than throwing.
        Assert.Null(cleaner.TitleReplacement(null));
    }
}
