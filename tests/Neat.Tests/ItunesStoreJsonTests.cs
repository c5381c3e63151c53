/*
 * Feeds ArtWorkSourceITunesStore.ParseItunesStoreJSONResponse one reply holding a collection, a
 * track and an artist, and checks that the wrapper type passed in picks out exactly one entity of
 * the matching class with its fields filled. Replies that are empty, cut off, of the wrong shape
 * or not JSON at all must give an empty list rather than an error.
 */
using System.Collections.Generic;
using Neat;
using Singletons;
using Xunit;

public class ItunesStoreJsonTests
{
    // The reply's field names come from the string table, as the program reads them.
    static string Key(int id) { return "\"" + StringTable.ReadString(id) + "\""; }

    static readonly string Reply =
        "{ \"resultCount\": 3, \"results\": [\n" +
        "  { \"wrapperType\": \"collection\", " + Key(5513) + ": \"Album\", " + Key(5403) + ": \"Abbey Road\", " +
            Key(5432) + ": \"The Beatles\", " + Key(5453) + ": \"http://img.example/ar/100x100.jpg\", " +
            Key(5480) + ": \"Rock\", \"trackCount\": 17, \"price\": 9.99e0, \"streamable\": true },\n" +
        "  { \"wrapperType\": \"track\", " + Key(5375) + ": \"song\", " + Key(5384) + ": \"Caf\\u00e9 \\\"Live\\\"\", " +
            Key(5403) + ": \"Abbey Road\", " + Key(5432) + ": \"The Beatles\", " + Key(5453) + ": \"http:\\/\\/img.example\\/t.jpg\", " +
            Key(5480) + ": \"Rock\", \"previewUrl\": null, \"genres\": [\"Rock\", [1, -2.5]] },\n" +
        "  { \"wrapperType\": \"artist\", " + Key(5432) + ": \"The Beatles\" } ] }";

    [Fact]
    public void CollectionsAreReadWithTheirFields()
    {
        List<ITunesStoreEntity> found = ArtWorkSourceITunesStore.ParseItunesStoreJSONResponse(Reply, "collection");

        ITunesStoreCollection album = Assert.IsType<ITunesStoreCollection>(Assert.Single(found));
        Assert.Equal("Abbey Road", album.collectionName);
        Assert.Equal("The Beatles", album.artistName);
        Assert.Equal("http://img.example/ar/100x100.jpg", album.artworkUrl100);
        Assert.Equal("Album", album.collectionType);
        Assert.Equal("Rock", album.primaryGenreName);
    }

    [Fact]
    public void TracksAreReadWithTheirFieldsAndEscapes()
    {
        List<ITunesStoreEntity> found = ArtWorkSourceITunesStore.ParseItunesStoreJSONResponse(Reply, "track");

        ITunesStoreTrack track = Assert.IsType<ITunesStoreTrack>(Assert.Single(found));
        Assert.Equal("Caf\u00e9 \"Live\"", track.trackName);
        Assert.Equal("song", track.Kind);
        Assert.Equal("Abbey Road", track.collectionName);
        // Escaped slashes read as plain ones.
        Assert.Equal("http://img.example/t.jpg", track.artworkUrl100);
    }

    /// <summary>
    /// Each reply must give an empty list: empty text, an array cut off before its end, results
    /// that are a number, and HTML.
    /// </summary>
    [Theory]
    [InlineData("")]
    [InlineData("{ \"results\": [ { \"wrapperType\": \"track\" } ")]
    [InlineData("{ \"results\": 5 }")]
    [InlineData("<html>not json</html>")]
    public void AReplyThatIsNotUsableGivesNoResults(string reply)
    {
        Assert.Empty(ArtWorkSourceITunesStore.ParseItunesStoreJSONResponse(reply, "track"));
    }
}
