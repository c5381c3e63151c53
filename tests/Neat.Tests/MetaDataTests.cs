using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using BrightIdeasSoftware;
using iTunesLib;
using Neat;
using Xunit;

public class MetaDataTests
{
    static readonly string Samples = FindSamples();

    // samples/ of the source tree this file was compiled from.
    static string FindSamples([CallerFilePath] string source = "")
    {
        return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "..", "..", "samples"));
    }

    // The iTunes stand-in opens one library a process: a copy of samples/ unless another test set one.
    static void UseSampleLibrary()
    {
        // Copying keeps each file's path below samples/ under the new root, so the writes the
        // tests make go to the copy and samples/ stays as it is.
        if (Environment.GetEnvironmentVariable("NEAT_ITUNES_LIBRARY") == null)
        {
            string copy = Path.Combine(Path.GetTempPath(), "neat-tests-" + Path.GetRandomFileName());
            foreach (string file in Directory.GetFiles(Samples, "*", SearchOption.AllDirectories))
            {
                string target = copy + file.Substring(Samples.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            Environment.SetEnvironmentVariable("NEAT_ITUNES_LIBRARY", Path.Combine(copy, "Library.xml"));
        }
        // The catalogue is read from samples/ itself, not from the copy, and is set on every call.
        Environment.SetEnvironmentVariable("NEAT_LASSO_CATALOGUE", Path.Combine(Samples, "Lasso.catalogue.tsv"));
    }

    internal static Song Find(IEnumerable<Song> songs, string title)
    {
        // Returns the first song whose title matches exactly; a missing title throws so the test
        // fails at once.
        foreach (Song song in songs)
            if (song.Title == title)
                return song;
        throw new KeyNotFoundException(title);
    }

    internal static IITTrack Track(string title)
    {
        // Reads through the iTunes interface rather than the program's library, so asserts see
        // what was written to the track.
        foreach (IITTrack track in new iTunesApp().LibraryPlaylist.Tracks)
            if (track.Name == title)
                return track;
        throw new KeyNotFoundException(title);
    }

    static MetaData Fetch(string title)
    {
        UseSampleLibrary();
        SongLibrary library = new SongLibrary();
        library.Load();
        MetaData result = null;
        using (ManualResetEvent done = new ManualResetEvent(false))
        using (MetaDataFetchManager manager = new MetaDataFetchManager())
        {
            // Any status at or above Failed counts as a final result; the event may come on
            // another thread, so the result is handed over through the wait event.
            manager.ProgressChanged += (s, e) => { if (e.MetaData.Status >= MetaDataStatus.Failed) { result = e.MetaData; done.Set(); } };
            manager.Add(Find(library.List, title));
            manager.Start();
            // Fails if no final result arrives within 10 seconds.
            Assert.True(done.WaitOne(10000));
        }
        return result;
    }

    [Fact]
    public void CataloguedSongIsFound()
    {
        MetaData md = Fetch("Morning Light");
        Assert.Equal(MetaDataStatus.Success, md.Status);
        Assert.Equal("Blue Road (Deluxe Edition)", md.Album);
        Assert.Equal("Folk Rock", md.Genre);
        Assert.Equal("2005", md.Year);
    }

    [Fact]
    public void SongWithoutItsFileIsMissing()
    {
        // "Orbit" is catalogued, but its file is gone.
        Assert.Equal(MetaDataStatus.Failed_MissingFile, Fetch("Orbit").Status);
    }

    // One UI thread for these tests, kept pumping messages so that work posted to it never waits.
    static readonly Control Ui = StartUiThread();

    static Control StartUiThread()
    {
        Control ui = null;
        using (ManualResetEvent ready = new ManualResetEvent(false))
        {
            // The control is created on the new STA thread before Application.Run, so Invoke on it
            // runs work there; waiting on ready means Ui is never returned null, and the
            // background flag keeps the thread from holding the process open.
            Thread thread = new Thread(() => { ui = new Control(); ui.CreateControl(); ready.Set(); Application.Run(); });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
        }
        return ui;
    }

    // Mono posts every WindowsFormsSynchronizationContext to the thread that made the first one,
    // which may be another test's; this one posts to the window's own thread.
    sealed class FormContext : SynchronizationContext
    {
        readonly Control window;
        public FormContext(Control window) { this.window = window; }
        public override void Post(SendOrPostCallback d, object state) { window.BeginInvoke(d, state); }
        public override void Send(SendOrPostCallback d, object state) { window.Invoke(d, state); }
        /// <summary>
        /// Returns the same instance, so copies keep posting to the same window.
        /// </summary>
        public override SynchronizationContext CreateCopy() { return this; }
    }

    // Runs the main window as the program starts it (trial licence).
    internal static void WithMainWindow(Action<FormMain> body)
    {
        UseSampleLibrary();
        ExceptionDispatchInfo error = null;
        // The whole body runs on the UI thread; an exception is captured there and rethrown on the
        // calling thread with its original stack once Invoke returns.
        Ui.Invoke((MethodInvoker)delegate
        {
            try
            {
                // With AutoInstall off the form does not install a
                // WindowsFormsSynchronizationContext of its own, so the FormContext set below
                // stays in force; finally turns it back on.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                using (FormMain form = new FormMain(IClientLicense.GetLicense(""), false))
                {
                    SynchronizationContext.SetSynchronizationContext(new FormContext(form));
                    form.Show();
                    // The body starts only once the song list shows at least one item, that is
                    // once the library load has reached the list.
                    PumpUntil(() => Get<ObjectListView>(form, "songListView2").GetItemCount() > 0);
                    body(form);
                }
            }
            catch (Exception e)
            {
                error = ExceptionDispatchInfo.Capture(e);
            }
            finally
            {
                WindowsFormsSynchronizationContext.AutoInstall = true;
            }
        });
        if (error != null)
            error.Throw();
    }

    internal static void PumpUntil(Func<bool> condition)
    {
        // Pumps messages so posted work and events run on this thread while waiting, and fails the
        // test after 20 seconds.
        DateTime end = DateTime.Now.AddSeconds(20);
        while (!condition())
        {
            Assert.True(DateTime.Now < end, "timed out");
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    internal static T Get<T>(FormMain form, string field)
    {
        // Reads a field of the form by name, private or public; a wrong name makes GetField return
        // null and the call throw.
        return (T)typeof(FormMain).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
    }

    // Looks the song up through the form's manager and selects it; returns its lookup result.
    static MetaData FetchAndSelect(FormMain form, string title)
    {
        ObjectListView list = Get<ObjectListView>(form, "songListView2");
        Song song = Find(Get<SongLibrary>(form, "library").List, title);
        Get<MetaDataFetchManager>(form, "metaDataFetchManager").Add(song);
        Get<MetaDataFetchManager>(form, "metaDataFetchManager").Start();
        // Waits until the form's map holds a final result for the song, then selects the song in
        // the list before returning that result.
        PumpUntil(() => form.mapMetaData.ContainsKey(song) && form.mapMetaData[song].Status >= MetaDataStatus.Failed);
        list.SelectedObject = song;
        return form.mapMetaData[song];
    }

    // The lookup result the main window finds for the song of that title in its library as loaded now.
    static MetaData Lookup(FormMain form, string title)
    {
        Song song = Find(Get<SongLibrary>(form, "library").List, title);
        // GetMetaData is given the song as the current library holds it, so after a reload the
        // lookup goes through the new song object.
        return (MetaData)typeof(FormMain).GetMethod("GetMetaData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { song });
    }

    static void Accept(FormMain form)
    {
        // Calls the accept handler as an event handler would be called, with a null sender and
        // empty event args.
        typeof(FormMain).GetMethod("SyncFocusedTrack", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
    }

    [Fact]
    public void AcceptingWritesTheValuesIntoITunes()
    {
        WithMainWindow(form =>
        {
            // From a saved count of 0: a song with no catalogue data fails with NoData, and
            // accepting another marks it Accepted, writes album, genre and year into iTunes and
            // raises the count to 1.
            form.Preferences.TrailNumSavedMetadata = 0;
            Assert.Equal(MetaDataStatus.Failed_NoData, FetchAndSelect(form, "Harbour").Status);
            MetaData md = FetchAndSelect(form, "Dust on the Window");
            Accept(form);
            Assert.Equal(MetaDataStatus.Accepted, md.Status);
            // The accept reloaded the library; both results belong to the reloaded songs too.
            Assert.Same(md, Lookup(form, "Dust on the Window"));
            Assert.Equal(MetaDataStatus.Failed_NoData, Lookup(form, "Harbour").Status);
            Assert.Equal("Blue Road (Deluxe Edition)", Track("Dust on the Window").Album);
            Assert.Equal("Folk Rock", Track("Dust on the Window").Genre);
            Assert.Equal(2005, Track("Dust on the Window").Year);
            Assert.Equal(1, form.Preferences.TrailNumSavedMetadata);
        });
    }

    [Fact]
    public void TrialStopsSavingAt100()
    {
        WithMainWindow(form =>
        {
            // From 99 one accept is allowed and brings the count to 100; the next accept opens the
            // buy-now window, leaves the result Success and the track's album as Quiet Rooms, and
            // keeps the count at 100.
            form.Preferences.TrailNumSavedMetadata = 99;
            FetchAndSelect(form, "Lift Off");
            Accept(form);
            Assert.Equal("Alternative Rock", Track("Lift Off").Genre);
            Assert.Equal(100, form.Preferences.TrailNumSavedMetadata);

            MetaData md = FetchAndSelect(form, "Open Door");
            bool buyNowShown = false;
            // The timer is started before Accept because the test expects Accept to stay blocked
            // until the buy-now window closes; the tick closes it, records it and stops the timer.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 };
            closer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                    if (open is FormBuyNow) { buyNowShown = true; open.Close(); closer.Stop(); return; }
            };
            closer.Start();
            Accept(form);
            Assert.True(buyNowShown);
            Assert.Equal(MetaDataStatus.Success, md.Status);
            Assert.Equal("Quiet Rooms", Track("Open Door").Album);
            Assert.Equal(100, form.Preferences.TrailNumSavedMetadata);
        });
    }
}
