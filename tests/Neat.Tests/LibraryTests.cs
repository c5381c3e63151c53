using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Neat;
using Singletons;
using Xunit;

/// <summary>
/// A library file written here, read by the program's own ITunesLibrary and SongLoader as the main window
/// starts it. The iTunes stand-in opens one library a process, so the load runs in an application domain of
/// its own.
/// </summary>
public class LibraryTests
{
    // Track id, name, artist, album, kind, has artwork, has its file.
    static readonly object[][] Tracks =
    {
        new object[] { 1, "Dry Lake", "Ida Moor", "Salt Flats", "MPEG audio file", true, true },
        new object[] { 2, "White Road", "Ida Moor", "Salt Flats", "MPEG audio file", true, true },
        new object[] { 3, "Oars", "Cal Rye", "Paper Boats", "AAC audio file", true, true },
        new object[] { 4, "Drift", "Cal Rye", "Paper Boats", "AAC audio file", false, true },
        new object[] { 5, "Liner Notes", "Cal Rye", "Paper Boats", "PDF document", false, true },
        new object[] { 6, "Last Stop", "Ode Lin", "Night Bus", "MPEG audio file", false, false },
    };

    static string PersistentId(int id) { return "0B0E5A11" + id.ToString("X8"); }

    /// <summary>Writes the library (plist, media files, artwork) into the folder; returns the library file.</summary>
    public static string WriteLibrary(string folder)
    {
        StringBuilder xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<plist version=\"1.0\"><dict><key>Tracks</key><dict>\n");
        foreach (object[] t in Tracks)
        {
            string file = Path.Combine(folder, "Music", t[1] + ".mp3");
            xml.AppendFormat("<key>{0}</key><dict><key>Track ID</key><integer>{0}</integer><key>Name</key><string>{1}</string>"
                + "<key>Artist</key><string>{2}</string><key>Album</key><string>{3}</string><key>Kind</key><string>{4}</string>"
                + "<key>Persistent ID</key><string>{5}</string><key>Location</key><string>{6}</string></dict>\n",
                t[0], t[1], t[2], t[3], t[4], PersistentId((int)t[0]), new Uri(file).AbsoluteUri);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            if ((bool)t[6])
                File.WriteAllBytes(file, new byte[16]);
            if ((bool)t[5])
            {
                Directory.CreateDirectory(Path.Combine(folder, "Library.artwork"));
                using (Bitmap cover = new Bitmap(40, 40))
                    cover.Save(Path.Combine(folder, "Library.artwork", PersistentId((int)t[0]) + "_1.jpg"), ImageFormat.Jpeg);
            }
        }
        File.WriteAllText(Path.Combine(folder, "Library.xml"), xml.Append("</dict></dict></plist>\n").ToString());
        return Path.Combine(folder, "Library.xml");
    }

    static readonly AppDomain Loaded = Load();

    static AppDomain Load()
    {
        string library = WriteLibrary(Path.Combine(Path.GetTempPath(), "neat-tests-" + Path.GetRandomFileName()));
        string before = Environment.GetEnvironmentVariable("NEAT_ITUNES_LIBRARY");
        AppDomain domain = AppDomain.CreateDomain("library", null, AppDomain.CurrentDomain.SetupInformation);
        try
        {
            Environment.SetEnvironmentVariable("NEAT_ITUNES_LIBRARY", library);
            domain.DoCallBack(InDomain.Load);
        }
        finally
        {
            Environment.SetEnvironmentVariable("NEAT_ITUNES_LIBRARY", before);
        }
        return domain;
    }

    // Apart from the tests' class, whose first use in the new domain would start another load.
    static class InDomain
    {
        // In the new domain: the load as the main window starts it, in the background with its events.
        public static void Load()
        {
            ITunesLibrary library = new ITunesLibrary();
            int progress = 0;
            bool started;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                library.SongProcessedAsync += (s, e) => Interlocked.Increment(ref progress);
                library.SongProcessingCompleteAsync += (s, e) => done.Set();
                library.Load(out started);
                if (!started || !done.WaitOne(30000))
                    throw new TimeoutException("The library did not load.");
            }
            AppDomain here = AppDomain.CurrentDomain;
            here.SetData("progress", progress);
            here.SetData("songs", library.List.Select(s => s.Title + "|" + s.Album + "|" + ((ITunesSong)s).persistentId).ToArray());
            here.SetData("albums", library.Albums.Select(a => a.Name + "|" + a.Artist + "|" + a.TrackCount).ToArray());
            here.SetData("with", library.AlbumsWithArtwork.Select(a => a.Name + "|" + (a.Category == StringTable.ReadString(4230))).ToArray());
            here.SetData("missing", library.AlbumsMissingArtwork.Select(a => a.Name + "|" + (a.Category == StringTable.ReadString(4230))).ToArray());
        }
    }

    static string[] Result(string name) { return (string[])Loaded.GetData(name); }

    [Fact]
    public void SongsAreReadWithTheirPersistentIdsAndAnIgnoredKindIsSkipped()
    {
        // "Liner Notes", a PDF document, is not among them.
        Assert.Equal(new[]
        {
            "Dry Lake|Salt Flats|0B0E5A1100000001", "White Road|Salt Flats|0B0E5A1100000002", "Oars|Paper Boats|0B0E5A1100000003",
            "Drift|Paper Boats|0B0E5A1100000004", "Last Stop|Night Bus|0B0E5A1100000006",
        }, Result("songs"));
        Assert.True((int)Loaded.GetData("progress") >= 1);
    }

    [Fact]
    public void SongsAreGroupedIntoAlbums()
    {
        Assert.Equal(new[] { "Salt Flats|Ida Moor|2", "Paper Boats|Cal Rye|2", "Night Bus|Ode Lin|1" }, Result("albums"));
    }

    [Fact]
    public void AlbumsAreSortedByTheirArtwork()
    {
        // With artwork only when every track has it; only those carry the with-artwork category.
        Assert.Equal(new[] { "Salt Flats|True" }, Result("with"));
        Assert.Equal(new[] { "Paper Boats|False", "Night Bus|False" }, Result("missing"));
    }
}
