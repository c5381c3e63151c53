using System;
using System.Collections;
using System.Collections.Generic;

namespace Neat
{
    /// <summary>
    /// A queue of albums to fetch something for, at most a fixed number at once. Queued albums
    /// wait in order; when one finishes or is removed the next waiting one starts. The derived
    /// class keeps one fetcher per album in albumStatusMap and forwards its status changes.
    /// </summary>
    public abstract class AbstractFetchManagerAlbum : IDisposable
    {
        private readonly int maxFetching;
        private readonly object syncRoot = new object();
        private bool isRunning = false;
        private int resultsRetrieved = 0;
        private int resultsProcessed = 0;

        /// <summary>
        /// Album to its fetcher; a missing album reads as null.
        /// </summary>
        protected Hashtable albumStatusMap = Hashtable.Synchronized(new Hashtable());
        protected List<Album> waitingAlbums = new List<Album>();
        protected List<Album> fetchingAlbums = new List<Album>();

        /// <summary>
        /// Every status change of a queued album; raised on the thread that made the change.
        /// </summary>
        public event EventHandler<ArtworkStatusEventArgs> StatusChanged;

        protected AbstractFetchManagerAlbum(int maxFetching)
        {
            this.maxFetching = maxFetching;
        }

        protected abstract void CancelInternal(Album album);
        protected abstract void QueueInternal(Album album);
        protected abstract void StartInternal(Album album);

        #region State

        public bool IsRunning
        {
            get { return isRunning; }
        }

        /// <summary>
        /// True when no album waits or is being fetched.
        /// </summary>
        public bool IsEmpty
        {
            get { return waitingAlbums.Count == 0 && fetchingAlbums.Count == 0; }
        }

        public bool IsBusy
        {
            get { return fetchingAlbums.Count > 0; }
        }

        public bool HasPendingFetches
        {
            get { return waitingAlbums.Count > 0; }
        }

        /// <summary>
        /// True when any album has been queued, including finished ones.
        /// </summary>
        public bool HasAlbums
        {
            get { return albumStatusMap.Count > 0; }
        }

        public int ResultsOutstanding
        {
            get { return waitingAlbums.Count + fetchingAlbums.Count; }
        }

        /// <summary>
        /// Albums whose fetch has finished.
        /// </summary>
        public int ResultsRetrieved
        {
            get { return resultsRetrieved; }
        }

        /// <summary>
        /// Finished albums whose last status has reached the listeners.
        /// </summary>
        public int ResultsProcessed
        {
            get { return resultsProcessed; }
        }

        /// <summary>
        /// True when a queued album can start now.
        /// </summary>
        public bool IsCommandAvailable()
        {
            return waitingAlbums.Count > 0 && fetchingAlbums.Count < maxFetching;
        }

        #endregion

        #region Queue

        /// <summary>
        /// Queues the album unless it already waits or is being fetched; a finished album is
        /// fetched again.
        /// </summary>
        public void UpdateTaskList(Album album)
        {
            lock (syncRoot)
            {
                if (album == null || waitingAlbums.Contains(album) || fetchingAlbums.Contains(album))
                {
                    return;
                }
                albumStatusMap.Remove(album);
                waitingAlbums.Add(album);
                QueueInternal(album);
            }
        }

        public void UpdateTaskList(IList<Album> albums)
        {
            foreach (Album album in albums)
            {
                UpdateTaskList(album);
            }
        }

        /// <summary>
        /// Starts waiting albums while fewer than the maximum are being fetched.
        /// </summary>
        public void Run()
        {
            lock (syncRoot)
            {
                isRunning = true;
                while (IsCommandAvailable())
                {
                    Album album = waitingAlbums[0];
                    waitingAlbums.RemoveAt(0);
                    fetchingAlbums.Add(album);
                    StartInternal(album);
                }
            }
        }

        public void Start()
        {
            Run();
        }

        public void ResumeFetching()
        {
            Run();
        }

        /// <summary>
        /// Stops fetching: waiting albums leave the queue and running fetches are cancelled.
        /// </summary>
        public void Stop()
        {
            lock (syncRoot)
            {
                isRunning = false;
                foreach (Album album in waitingAlbums)
                {
                    albumStatusMap.Remove(album);
                }
                waitingAlbums.Clear();
                foreach (Album album in fetchingAlbums.ToArray())
                {
                    CancelInternal(album);
                }
            }
        }

        /// <summary>
        /// Called when an album's fetch has ended; the next waiting album starts.
        /// </summary>
        protected void FinishAlbum(Album album)
        {
            lock (syncRoot)
            {
                if (fetchingAlbums.Remove(album))
                {
                    resultsRetrieved++;
                }
                waitingAlbums.Remove(album);
            }
            if (isRunning)
            {
                Run();
            }
        }

        /// <summary>
        /// Called when albums left albumStatusMap: they leave the queue and the next waiting
        /// album starts.
        /// </summary>
        protected void NotifyQueueRemove()
        {
            lock (syncRoot)
            {
                waitingAlbums.RemoveAll(delegate(Album album) { return !albumStatusMap.ContainsKey(album); });
                fetchingAlbums.RemoveAll(delegate(Album album) { return !albumStatusMap.ContainsKey(album); });
            }
            if (isRunning)
            {
                Run();
            }
        }

        protected virtual void OnArtworkStatusChanged(ArtworkStatusEventArgs e)
        {
            EventHandler<ArtworkStatusEventArgs> handler = StatusChanged;
            if (handler != null)
            {
                handler(this, e);
            }
            if (e.Status == ArtworkStatus.Finished_Done || e.Status == ArtworkStatus.Finished_Failed)
            {
                resultsProcessed++;
            }
        }

        #endregion

        #region Disposal

        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// Disposes the manager when there is one, ignoring failures.
        /// </summary>
        public static void SafeIDispose(AbstractFetchManagerAlbum manager)
        {
            if (manager == null)
            {
                return;
            }
            try
            {
                manager.Dispose();
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
