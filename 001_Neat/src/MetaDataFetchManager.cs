using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Neat
{
    /// <summary>
    /// Looks songs up one after another on a background thread through the Lasso engine and
    /// reports each status change of a song's MetaData through ProgressChanged (from that thread).
    /// Once started, songs added later are looked up too, until Stop.
    /// </summary>
    public class MetaDataFetchManager : IDisposable
    {
        private readonly object sync = new object();
        private readonly Queue<MetaData> waiting = new Queue<MetaData>();
        private MetaData current;
        private bool started;
        private bool running;
        private LassoManager lassoManager;

        public event EventHandler<MetaDataEventArgs> ProgressChanged;

        public bool IsIdle
        {
            get { lock (sync) return !running; }
        }

        public bool IsBusy
        {
            get { return !IsIdle; }
        }

        public bool IsEmpty
        {
            get { lock (sync) return waiting.Count == 0; }
        }

        public int MetaDataOutstanding
        {
            get { lock (sync) return waiting.Count + (current != null ? 1 : 0); }
        }

        /// <summary>
        /// Lookups bring no artwork; covers are fetched by ArtWorkFetchManager.
        /// </summary>
        public int ArtworksOutStanding
        {
            get { return 0; }
        }

        public void Add(Song song)
        {
            MetaData md;
            lock (sync)
            {
                if (song == null || (current != null && current.Song == song))
                    return;
                foreach (MetaData queued in waiting)
                    if (queued.Song == song)
                        return;
                md = new MetaData(song);
                md.Status = MetaDataStatus.Waiting;
                waiting.Enqueue(md);
            }
            // Reported outside the lock, so handlers never run while it is held.
            OnProgressChanged(md);
            lock (sync)
                RunIfStarted();
        }

        /// <summary>
        /// Queues every song of the library that has neither looked-up nor decided values.
        /// </summary>
        public void Add(SongLibrary library, Dictionary<Song, MetaData> known)
        {
            // Songs that are absent from known or have failed, cancelled or waiting status are
            // queued again. Add drops duplicates.
            foreach (Song song in library.List)
            {
                MetaData md;
                if (known.TryGetValue(song, out md) && (md.Status == MetaDataStatus.Success
                    || md.Status == MetaDataStatus.Accepted || md.Status == MetaDataStatus.Rejected))
                    continue;
                Add(song);
            }
        }

        public void Start()
        {
            lock (sync)
            {
                started = true;
                RunIfStarted();
            }
        }

        /// <summary>
        /// Drops the waiting songs without a report; a lookup under way still finishes.
        /// </summary>
        public void Stop()
        {
            lock (sync)
            {
                started = false;
                // Once started is false, the worker exits after its current lookup.
                waiting.Clear();
            }
        }

        /// <summary>
        /// Marks the waiting songs Cancelled; a lookup under way still finishes.
        /// </summary>
        public void CancelAsync()
        {
            List<MetaData> cancelled;
            lock (sync)
            {
                started = false;
                // Copied under the lock and reported outside it.
                cancelled = new List<MetaData>(waiting);
                waiting.Clear();
            }
            foreach (MetaData md in cancelled)
                SetStatus(md, MetaDataStatus.Cancelled);
        }

        public void Dispose()
        {
            Stop();
            // A lookup still running after this reports to no one.
            ProgressChanged = null;
        }

        /// <summary>
        /// A null argument is ignored, and any exception from Dispose is swallowed.
        /// </summary>
        public static void SafeIDispose(IDisposable disposable)
        {
            try
            {
                if (disposable != null)
                    disposable.Dispose();
            }
            catch (Exception)
            {
            }
        }

        // Called under the lock.
        private void RunIfStarted()
        {
            // At most one worker runs at a time. running stays true until the worker clears it
            // under this lock.
            if (!started || running || waiting.Count == 0)
                return;
            running = true;
            Thread worker = new Thread(Run);
            // A background thread does not keep the process alive.
            worker.IsBackground = true;
            worker.Start();
        }

        private void Run()
        {
            while (true)
            {
                MetaData md;
                lock (sync)
                {
                    // The exit check and clearing running share the lock with RunIfStarted. An Add
                    // that arrives right after the exit therefore starts a new worker instead of
                    // waiting forever.
                    if (!started || waiting.Count == 0)
                    {
                        running = false;
                        current = null;
                        return;
                    }
                    // current lets Add refuse this song and MetaDataOutstanding count it. It stays
                    // set after the lookup until the next dequeue or the exit.
                    md = current = waiting.Dequeue();
                }
                // The lookup runs outside the lock, so Add, Stop and the properties are not
                // blocked meanwhile.
                Fetch(md);
            }
        }

        private void Fetch(MetaData md)
        {
            SetStatus(md, MetaDataStatus.InProgress_Fetching);
            string path = md.Song.FullPath;
            // A missing file fails without creating the engine.
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                SetStatus(md, MetaDataStatus.Failed_MissingFile);
                return;
            }
            AMG.Lasso.Track[] found;
            try
            {
                // lassoManager is assigned before initializing. A failed or throwing
                // initialization is never retried, and every later song ends as Failed_Lookup.
                if (lassoManager == null)
                {
                    lassoManager = new LassoManager();
                    lassoManager.InitializeLassoEngine();
                }
                if (lassoManager.LassoEngine == null)
                {
                    SetStatus(md, MetaDataStatus.Failed_Lookup);
                    return;
                }
                found = lassoManager.LassoEngine.LookupTrack(path, md.Song.Title, md.Song.Artist);
            }
            catch (Exception)
            {
                SetStatus(md, MetaDataStatus.Failed_Lookup);
                return;
            }
            if (found == null || found.Length == 0)
            {
                SetStatus(md, MetaDataStatus.Failed_NoData);
                return;
            }
            // Only the first match is used.
            RoviTrack rovi = ToRoviTrack(found[0]);
            md.m_SongName = rovi.track_Title;
            md.Artist = rovi.track_Performers;
            md.Album = rovi.Album_Title;
            md.Genre = rovi.track_Genre_Description;
            md.Year = rovi.track_Year > 0 ? rovi.track_Year.ToString() : null;
            // For example, track 3 of 12 gives "3/12". A number of zero or less leaves Track null.
            md.Track = rovi.Album_Track_TrackNumber > 0 ? rovi.Album_Track_TrackNumber + "/" + rovi.Album_Tracks_Count : null;
            md.Comment = rovi.track_Composers;
            md.FileName = Path.GetFileName(path);
            // Reported only after every field is set.
            SetStatus(md, MetaDataStatus.Success);
        }

        private static RoviTrack ToRoviTrack(AMG.Lasso.Track track)
        {
            RoviTrack rovi = new RoviTrack();
            rovi.SetLassoTrack(track);
            rovi.SetLassoAlbum(track.Album);
            rovi.track_Title = track.Title;
            rovi.track_Year = track.Year;
            rovi.track_Genre_Description = track.Genre;
            rovi.track_Performers = track.Performers;
            rovi.track_Composers = track.Composers;
            rovi.Album_Title = track.Album.Title;
            rovi.Album_Artist = track.Album.Artist;
            rovi.Album_Tracks_Count = track.Album.TrackCount;
            rovi.Album_Track_TrackNumber = track.TrackNumber;
            return rovi;
        }

        private void SetStatus(MetaData md, MetaDataStatus status)
        {
            // Handlers run on the calling thread: the worker for lookups, the caller for Waiting
            // and Cancelled.
            md.Status = status;
            OnProgressChanged(md);
        }

        protected virtual void OnProgressChanged(MetaData md)
        {
            // The local copy keeps a concurrent Dispose from nulling the handler between the check
            // and the call.
            EventHandler<MetaDataEventArgs> handler = ProgressChanged;
            if (handler != null)
                handler(this, new MetaDataEventArgs(md));
        }
    }
}
