/*
 * Keeps one ArtWorkFetcher per album in the inherited albumStatusMap and drives it through the
 * base class's queue, start and cancel hooks. QueueInternal creates the fetcher, listens to its
 * status events and sets it to Waiting, and StartInternal later runs it asynchronously with the
 * album as the argument. Every status change goes on to OnArtworkStatusChanged. When a fetch
 * finishes, the handler stops listening and calls FinishAlbum. When a fetch is cancelled, it also
 * removes the album from the map and calls NotifyQueueRemove. GetStatus and its aliases report the
 * fetcher's latest status to callers.
 */
using System;
using System.Collections.Generic;

namespace Neat {
    public class ArtWorkFetchManager : AbstractFetchManagerAlbum
    {
        public event EventHandler<ArtworkStatusEventArgs> StatusEvent = null; // sent when a custom event is ready

        public ArtWorkFetchManager()
            : base(2)
        {
        }

        /// <summary>
        /// Merges the three in-progress sub-states into InProgress_Fetching, so callers see a
        /// single busy state. For example, InProgress_ArtworkAdded is reported as
        /// InProgress_Fetching, while Waiting and any Finished state pass through unchanged.
        /// </summary>
        public ArtworkStatus GetStatus(Album album)
        {
            if (albumStatusMap.ContainsKey(album))
            {
                ArtworkStatus ret = ((ArtWorkFetcher)albumStatusMap[album]).CurrentStatusArgs.Status;

                if (ret == ArtworkStatus.InProgress_Fetching || ret == ArtworkStatus.InProgress_ArtworkAdded || ret == ArtworkStatus.InProgress_Internet_Error_DuringFetch)
                {
                    return ArtworkStatus.InProgress_Fetching;
                }
                else
                {
                    return ret;
                }
            }
            else
            {
                return ArtworkStatus.NotFound; // artwork passed no longer exists
            }
        }

        /// <summary>
        /// Gives the same result as GetStatus.
        /// </summary>
        public ArtworkStatus GetArtStatus(Album album)
        {
            return GetStatus(album);
        }

        public ArtworkStatus GetArtworkStatus(Album album)
        {
            return GetStatus(album);
        }

        /// <summary>
        /// The album's fetcher, or null when the album was never queued or was cancelled.
        /// </summary>
        public ArtWorkFetcher GetArtWorkFetcher(Album album)
        {
            return albumStatusMap[album] as ArtWorkFetcher;
        }

        public ArtWorkFetcher GetFetcherForAlbum(Album album)
        {
            return GetArtWorkFetcher(album);
        }

        public ArtWorkFetcher GetOrAddArtWorkFetcher(Album album)
        {
            return GetArtWorkFetcher(album);
        }

        /// <summary>
        /// The album's title.
        /// </summary>
        public string theCurrentAlbum(Album album)
        {
            return album.Name;
        }

        /// <summary>
        /// This only signals the fetcher to stop. The map entry is removed later, in
        /// FetcherArtworkStatusChange, when Finished_Cancelled arrives.
        /// </summary>
        protected  override void CancelInternal(Album album)
        {
            ArtWorkFetcher fetcher = (ArtWorkFetcher)albumStatusMap[album];

            if (fetcher != null)
            {
                fetcher.Cancel();
            }
        }

        protected override void QueueInternal(Album album)
        {
            ArtWorkFetcher fetcher = new ArtWorkFetcher(album);
            albumStatusMap.Add(album, fetcher);
            // The handler is attached before the first SetStatus call, so any event that call
            // raises is already observed.
            fetcher.StatusEvent += new EventHandler<ArtworkStatusEventArgs>(FetcherArtworkStatusChange);
            fetcher.SetStatus(ArtworkStatus.Waiting);
        }

        protected override void StartInternal(Album album)
        {
            ArtWorkFetcher fetcher = (ArtWorkFetcher)albumStatusMap[album];

            if (fetcher != null)
            {
                // The album is passed as the worker argument. Nothing runs if the map holds null
                // for the album.
                fetcher.RunWorkerAsync(album);
            }

        }

        /// <summary>
        /// Virtual so that subclasses can act before the event is raised. With no subscribers, it
        /// does nothing.
        /// </summary>
        protected virtual void OnStatusEvent(ArtworkStatusEventArgs arg)
        {
            if (StatusEvent != null)
            {
                StatusEvent(this, arg); // broadcast (i.e.: raise) the event
            }

        }

        void FetcherArtworkStatusChange(object sender, ArtworkStatusEventArgs e)
        {
            this.OnArtworkStatusChanged(e);

            if (e.Status == ArtworkStatus.Finished_Done || e.Status == ArtworkStatus.Finished_Failed)
            {
                // this fetcher is done and no longer needs to be observed
                ArtWorkFetcher fetcher = (ArtWorkFetcher)sender;
                fetcher.StatusEvent -= FetcherArtworkStatusChange;
                FinishAlbum(e.theAlbum);
            }
            if (e.Status == ArtworkStatus.Finished_Cancelled)
            {
                ArtWorkFetcher fetcher = (ArtWorkFetcher)sender;
                fetcher.StatusEvent -= FetcherArtworkStatusChange;

                bool waitingContains = waitingAlbums.Contains(e.theAlbum);
                bool fetchingContains = fetchingAlbums.Contains(e.theAlbum);

                // Unlike the finished cases, a cancelled album is removed from the map, so
                // GetStatus then returns NotFound for it.
                albumStatusMap.Remove(e.theAlbum);

                NotifyQueueRemove();
            }
        }
    };
}
