using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using Neat;
using Xunit;

public class ArtworkTests
{
    /// <summary>
    /// Builds a fresh path in the temp folder from the prefix, a random file name and the
    /// extension; nothing is created there.
    /// </summary>
    static string Temp(string prefix, string extension = "")
    {
        return Path.Combine(Path.GetTempPath(), prefix + Path.GetRandomFileName() + extension);
    }

    /// <summary>
    /// Writes a blank bitmap of the given size as JPEG; the tests read sizes back later to tell
    /// which cover was saved.
    /// </summary>
    static void SaveImage(string path, int width, int height)
    {
        using (Bitmap image = new Bitmap(width, height))
            image.Save(path, ImageFormat.Jpeg);
    }

    // Fetches the album's artwork through ArtWorkFetchManager from the web stand-in (WebStandIn.exe,
    // copied beside the tests) serving a folder of blank covers named "<Artist> - <Album>" with the given
    // sizes; returns the final status, the cover files saved, and the stand-in's request log.
    static ArtworkStatus Fetch(Album album, Dictionary<string, Size> covers, List<string> saved, out string log)
    {
        // Each call gets its own covers folder, so one test's covers are never served to another.
        string folder = Temp("neat-covers-");
        Directory.CreateDirectory(folder);
        foreach (KeyValuePair<string, Size> cover in covers)
            SaveImage(Path.Combine(folder, cover.Key + ".jpg"), cover.Value.Width, cover.Value.Height);
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebStandIn.exe");
        ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\"");
        start.UseShellExecute = false;
        start.RedirectStandardOutput = true;
        start.EnvironmentVariables["NEAT_WEB_PORT"] = port.ToString();
        start.EnvironmentVariables["NEAT_COVERS"] = folder;
        // The default proxy is shared by the whole process, so the old one is kept here and put
        // back in finally for later tests.
        IWebProxy proxy = WebRequest.DefaultWebProxy;
        // Stays Undefined unless a finished status arrives.
        ArtworkStatus status = ArtworkStatus.Undefined;
        using (Process web = Process.Start(start))
        using (ManualResetEvent done = new ManualResetEvent(false))
        using (ArtWorkFetchManager manager = new ArtWorkFetchManager())
        {
            try
            {
                web.StandardOutput.ReadLine();
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
                manager.StatusChanged += (sender, e) =>
                {
                    // Each artwork-added event adds its new file paths, so saved ends up listing
                    // every cover written during the fetch.
                    if (e.Status == ArtworkStatus.InProgress_ArtworkAdded) saved.AddRange(e.NewlyFetchedImagesPaths);
                    // Any status at or above Finished_Done ends the wait, so every finished status
                    // must sort after Finished_Done in the enum.
                    if (e.Status >= ArtworkStatus.Finished_Done) { status = e.Status; done.Set(); }
                };
                manager.UpdateTaskList(album);
                manager.Run();
                // Fails the test if no finished status arrives within 60 seconds.
                Assert.True(done.WaitOne(60000));
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
                web.Kill();
            }
            log = web.StandardOutput.ReadToEnd();
        }
        return status;
    }

    /// <summary>
    /// Of two covers by near-named artists, only the one whose artist and album match is saved; its
    /// 300x240 size, read back from the file, tells it apart from the 200x100 one.
    /// </summary>
    [Fact]
    public void FetchSavesTheMatchingCoverAndNotAFarOne()
    {
        List<string> saved = new List<string>();
        string log;
        ArtworkStatus status = Fetch(new Album("Harbour Lights", "Corvid Lane", ""), new Dictionary<string, Size> {
            { "Corvid Lane - Harbour Lights", new Size(300, 240) }, { "Corvid Bay - Winter Hymns", new Size(200, 100) } }, saved, out log);
        Assert.Equal(ArtworkStatus.Finished_Done, status);
        Assert.Single(saved);
        Assert.StartsWith("Corvid Lane_Amazon_", Path.GetFileName(saved[0]));
        using (FileStream file = File.OpenRead(saved[0]))
        using (Image cover = Image.FromStream(file))
            Assert.Equal(new Size(300, 240), cover.Size);
    }

    /// <summary>
    /// With no matching cover the fetch still ends as Finished_Done with nothing saved, and the log
    /// shows the search query, artist and album lowercased and joined with plus signs, was answered
    /// with 200.
    /// </summary>
    [Fact]
    public void AlbumWithNoMatchingCoverFinishesWithNoneSaved()
    {
        List<string> saved = new List<string>();
        string log;
        ArtworkStatus status = Fetch(new Album("Salt Meadow", "Pale Fern", ""), new Dictionary<string, Size> {
            { "Corvid Lane - Harbour Lights", new Size(300, 240) } }, saved, out log);
        Assert.Equal(ArtworkStatus.Finished_Done, status);
        Assert.Empty(saved);
        Assert.Contains("field-keywords=artist=pale+fern+salt+meadow -> 200", log);
    }

    [Fact]
    public void AFetchPurgesOnlyTheOldCoversOfItsOwnArtist()
    {
        // An artist name with a wildcard must not reach the covers another artist saved.
        string other = Path.Combine(Path.GetTempPath(), "Corvid Lane_Amazon_1_1.jpg");
        // A file named like a saved cover of the artist Corvid Lane is put in the temp folder
        // before a fetch for the artist Corvid*; no covers are served.
        SaveImage(other, 10, 10);
        string log;
        Fetch(new Album("Salt Meadow", "Corvid*", ""), new Dictionary<string, Size>(), new List<string>(), out log);
        Assert.True(File.Exists(other));
    }

    /// <summary>
    /// Resolved once from this source file's compile-time path: samples/ two folders above
    /// tests/Neat.Tests.
    /// </summary>
    static readonly string Samples = FindSamples();

    static string FindSamples([CallerFilePath] string source = "")
    {
        return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "..", "..", "samples"));
    }

    [Fact]
    public void AppliedCoverIsSetOnEveryTrackOfTheAlbum()
    {
        // The iTunes stand-in opens one library a process: a copy of samples/ unless another test set one.
        if (Environment.GetEnvironmentVariable("NEAT_ITUNES_LIBRARY") == null)
        {
            // The copy keeps samples' folder layout by appending each file's path below Samples to
            // the new root, and the variable set below lasts for the whole process.
            string copy = Temp("neat-tests-");
            foreach (string file in Directory.GetFiles(Samples, "*", SearchOption.AllDirectories))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(copy + file.Substring(Samples.Length)));
                File.Copy(file, copy + file.Substring(Samples.Length));
            }
            Environment.SetEnvironmentVariable("NEAT_ITUNES_LIBRARY", Path.Combine(copy, "Library.xml"));
        }
        SongLibrary library = new SongLibrary();
        library.Load();
        // The album with the most tracks is picked, since the check below needs more than one
        // track in it.
        Album album = library.Albums.OrderByDescending(a => a.TrackCount).First();
        string cover = Temp("neat-cover-", ".jpg");
        SaveImage(cover, 120, 90);

        // AlbumArtWorker as the main window runs it when a candidate cover is chosen.
        Type type = typeof(Album).Assembly.GetType("Singletons.AlbumArtWorker");
        // The worker is made and filled by reflection, through its public fields Album,
        // MediaFolder and CoverArt; MediaFolder is given the cover file's path.
        BackgroundWorker worker = (BackgroundWorker)Activator.CreateInstance(type);
        type.GetField("Album").SetValue(worker, album);
        type.GetField("MediaFolder").SetValue(worker, cover);
        type.GetField("CoverArt").SetValue(worker, Image.FromFile(cover));
        // BackgroundWorker.ReportProgress throws unless this is set, so it is turned on before the
        // work method is called directly.
        worker.WorkerReportsProgress = true;
        DoWorkEventArgs work = new DoWorkEventArgs(null);
        // The work method runs on this thread with the worker as sender rather than through
        // RunWorkerAsync, so its result is in work.Result once the call returns.
        type.GetMethod("BuildAlbumThumbnails").Invoke(worker, new object[] { worker, work });

        Assert.NotNull(work.Result);
        Assert.True(album.SongsInAlbum.Count > 1);
        foreach (ITunesSong song in album.SongsInAlbum)
        {
            // Each track must hold exactly one artwork, read back at 120x90, the size of the
            // chosen cover; the artwork collection is indexed from 1.
            Assert.Equal(1, song.Track.Artwork.Count);
            string art = Temp("neat-art-", ".jpg");
            song.Track.Artwork[1].SaveArtworkToFile(art);
            using (Image image = Image.FromFile(art))
                Assert.Equal(new Size(120, 90), image.Size);
        }
    }
}
