/*
 * Runs on a background worker to find cover images for one album. Each artwork source in turn
 * returns candidate image URLs, and at most six are downloaded in total across all sources. The
 * downloads are saved in the system temp folder and their paths are reported through StatusEvent.
 * A 40-second timer runs alongside: unless URLs have already been found, it sets Timeout and
 * aborts the open requests and streams, and every stage checks CancellationPending and Timeout and
 * returns early. All status changes are written into one shared ArtworkStatusEventArgs, which
 * finishes as Finished_Done, Finished_Failed or Finished_Cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web;
using System.Timers;
using System.Collections;

namespace Neat
{
    public class ArtWorkFetcher : BackgroundWorkerWithProgress
    {
        /// <summary>
        /// Created in DoWork and closed either by DoWork, by TimeoutEvent, or once a source returns
        /// URLs, whichever comes first.
        /// </summary>
        private System.Timers.Timer timer;
        private IList<IArtWorkSource> _ArtworkSources = new List<IArtWorkSource>();
        /// <summary>
        /// Set only by TimeoutEvent on the timer's thread and polled by the worker between stages;
        /// once true, fetching stops and nothing resets it.
        /// </summary>
        public bool Timeout = false;
        /// <summary>
        /// Running sum of each source's FinishedUrlGetNumber; DoWork uses it to tell "results but
        /// no images" apart from "nothing at all".
        /// </summary>
        private int localResultCountTotal = 0;
        /// <summary>
        /// Counts URLs returned by the sources, including URLs beyond the six-image limit, not
        /// images actually downloaded or saved.
        /// </summary>
        private int localCountImagesTotal = 0;
        /// <summary>
        /// Holds the download in progress so that TimeoutEvent, running on another thread, can
        /// abort it; FetchImageFromURLString overwrites it on each call.
        /// </summary>
        private HttpWebRequest request = null;
        private WebResponse response = null;
        private Stream responseStream = null;
        public event EventHandler<ArtworkStatusEventArgs> StatusEvent;
        /// <summary>
        /// One instance for the worker's lifetime; SetStatus mutates it and passes the same object
        /// to every listener.
        /// </summary>
        private ArtworkStatusEventArgs _args;

        public ArtWorkFetcher(Album album): base()
        {
            this.CurrentStatusArgs = new ArtworkStatusEventArgs();
            this.CurrentStatusArgs.theAlbum = album;
            this.CurrentStatusArgs.Status = ArtworkStatus.Waiting;

             // Sources are queried in list order, so the first source fills the six-image budget
             // before the second is asked.
             _ArtworkSources.Add(new ArtWorkSourceAmazon());
            _ArtworkSources.Add(new ArtWorkSourceITunesStore());
        } // public ArtWorkFetcher(Album album)
       
        /// <summary>
        /// Read by FetchArtwork and by TimeoutEvent, which closes each source's request, response
        /// and stream.
        /// </summary>
        public IList<IArtWorkSource> ArtworkSources
        {
            get { return _ArtworkSources; }
            set { _ArtworkSources = value; }
        }

        public ArtworkStatusEventArgs CurrentStatusArgs
        {
            get { return _args; }
            private set { _args = value; }
        }

        /// <summary>
        /// The cancel flag as the artwork sources read it.
        /// </summary>
        public bool pleaseCancel
        {
            get { return CancellationPending; }
        }

        /// <summary>
        /// Returns the same value as pleaseCancel.
        /// </summary>
        public bool about_to_destruct
        {
            get { return CancellationPending; }
        }

        /// <summary>
        /// Album from e.Argument replaces the one given to the constructor.
        /// </summary>
        protected override object DoWork(DoWorkEventArgs e)
        {
            this.timer = new System.Timers.Timer();
            this.timer.Elapsed += new ElapsedEventHandler(TimeoutEvent);
            // 40000 ms; FetchImageFromURLString gives each request 35000 ms on its own, so this
            // bounds the search phase as a whole.
            this.timer.Interval = 40000;
            this.timer.Enabled = true;

            Album album = (Album)e.Argument;
            this.CurrentStatusArgs.theAlbum = album;
            
            this.SetStatus(ArtworkStatus.InProgress_Fetching);
             
            this.FetchArtwork(album);

            this.timer.Enabled = false;
            this.timer.Close();
            
            // Outcome example: sources report results but return 0 URLs → Finished_Failed; 0 URLs
            // and the timer fired → Finished_Failed; 0 results, 0 URLs and no timeout →
            // Finished_Done, as is any run with URLs, even if no image could be saved.
            if (!(CancellationPending))
            {
                if (this.localCountImagesTotal == 0 && this.localResultCountTotal > 0)
                {
                    this.SetStatus(ArtworkStatus.Finished_Failed);
                }
                else if (this.localCountImagesTotal == 0 && this.Timeout)
                {
                    this.SetStatus(ArtworkStatus.Finished_Failed);
                }
                else
                {
                    this.SetStatus(ArtworkStatus.Finished_Done);
                }
            }
            else
            {
                this.SetStatus(ArtworkStatus.Finished_Cancelled);
            }

            return null;
        } // protected override object DoWork(DoWorkEventArgs e)

        /// <summary>
        /// Raised by System.Timers.Timer on a thread-pool thread, concurrently with the worker.
        /// </summary>
        public void TimeoutEvent(Object source, ElapsedEventArgs e)
        {
            this.timer.Enabled = false;
            this.timer.Close();

            // Once URLs exist, the downloads are allowed to finish.
            if (this.localCountImagesTotal > 0)
                return;

            if (this.CurrentStatusArgs.Status == ArtworkStatus.Finished_Failed ||
                this.CurrentStatusArgs.Status == ArtworkStatus.Finished_Done ||
                this.CurrentStatusArgs.Status == ArtworkStatus.Finished_Cancelled ||
                this.CurrentStatusArgs.Status == ArtworkStatus.NotFound)
            return;

            try
            {
                // Set before aborting, so that when the aborted call throws inside the worker and
                // returns null, the worker's next check already sees Timeout and stops.
                this.Timeout = true;
                foreach (IArtWorkSource src in _ArtworkSources)
                {
                    if (src.theWebRequest != null)
                    {
                        src.theWebRequest.Abort();
                    }
                    if (src.theWebResponse != null)
                    {
                        src.theWebResponse.Close();
                    }
                    if (src.theReadStream != null)
                    {
                        src.theReadStream.Close();
                    }
                }
                if (this.request != null)
                {
                     this.request.Abort();
                }
                if (this.response != null)
                {
                    this.response.Close();
                }
                if (this.responseStream != null)
                {
                    this.responseStream.Close();
                }

            }
            catch (InvalidOperationException)
            {
            }
            catch (Exception ex)  // base exception
            {
                // generic exception handling (i.e. network error)
            }
        } // public void TimeoutEvent

        /// <summary>
        /// Requires the timer created in DoWork, since it disables and closes it.
        /// </summary>
        public void FetchArtwork(Album albumIN)
        {
            if (CancellationPending)
            {
                return;
            }
            if (this.Timeout)
            {
                return;
            }
            // Purge old covers
            this.purgeOldCovers(albumIN);

            if (CancellationPending)
            {
                return;
            }
            if (this.Timeout)
            {
                return;
            }

            // Shared budget across all sources. Example: the first source returns 4 URLs, all
            // taken, leaving 2; the second returns 5, only its first 2 are taken, and the loop
            // then breaks before any third source.
            int countSongsForWish = 6;

            foreach (IArtWorkSource artworkSource in this.ArtworkSources)
            {
                // Break if already got limit of coverwish covers for the album
                if (countSongsForWish == 0)
                {
                    break;
                }

                if (CancellationPending)
                {
                    return;
                }
                if (this.Timeout)
                {
                    return;
                }
                /* 1. Fetch [search results urls]s from the current artwork source */
                List<KeyValuePair<string, int>> searchResultsURLs =
                    artworkSource.GetArtwork(albumIN, this);

                // GetArtwork receives this fetcher, through which the source reads pleaseCancel;
                // its request fields are also what TimeoutEvent closes.
                this.localResultCountTotal =
                    this.localResultCountTotal + artworkSource.FinishedUrlGetNumber;

                int numberSearchResultsURLs =
                    searchResultsURLs.Count();
                this.localCountImagesTotal = this.localCountImagesTotal + numberSearchResultsURLs;

                /* 2. Fetch [Album Cover](s) (at most six in total) of the URLs */

                if (CancellationPending)
                {
                    return;
                }
                if (this.Timeout)
                {
                    return;
                }
                // Stops the timeout as soon as any source has produced URLs, so a slow image
                // download is not aborted.
                if (this.localCountImagesTotal > 0)
                {
                    this.timer.Enabled = false;
                    this.timer.Close();
                }

                List<KeyValuePair<string, int>> selURLList = new List<KeyValuePair<string, int>>();

                // Walks the whole list but adds only while budget remains, keeping the first URLs
                // in source order.
                int q = 0;
                while (q < searchResultsURLs.Count)
                {
                    if (countSongsForWish > 0)
                    {
                        selURLList.Add(searchResultsURLs[q]);
                        countSongsForWish--;
                    }
                    q++;
                }

                // Get the image(s)
                List<KeyValuePair<Image, int>> allImages =
                    this.FetchAlbumCoversOfDescriptionPageURLs(selURLList);

                /* 3. Try to save the [Album Cover](s) in the temp directory,
                 * with filename(s) (album-artist)_(source)_(index)_(counter).jpg,
                 * try to fail gracefully. */

                if (CancellationPending)
                {
                    return;
                }
                if (this.Timeout)
                {
                    return;
                }

                // Images saved here are named after this source, and purgeOldCovers reads that
                // name back on a later run.
                List<string> newFiles =
                    this.SaveAlbumCoverLocalCache(albumIN, allImages, artworkSource.Name);

                /* 4. Tell the listeners about the new images */
                this.informMediaPlayerAboutNewCovers(newFiles);
                if (CancellationPending)
                {
                    return;
                }
                if (this.Timeout)
                {
                    return;
                }

            } // foreach (IArtWorkSource artworkSource in this.ArtworkSources)
        } // public void FetchArtwork

        #region class function helpers

        /// <summary>
        /// Deletes temp files from earlier runs for this artist, except those whose source
        /// component is "LastFM".
        /// </summary>
        private void purgeOldCovers(Album album)
        {
            if (album == null)
            {
                return;
            }

            FileInfo[] fileInfos = null;
            string bartTemp = null;
            DirectoryInfo bartTempDI = null;
            try
            {
                bartTemp = Path.GetTempPath();
                bartTempDI = new DirectoryInfo(bartTemp);
                // The wildcard match is only a first filter; the checks below confirm the prefix
                // case-insensitively and that the file sits directly in the temp folder.
                fileInfos =
                    bartTempDI.GetFiles(album.artist
                            + "_*.*", SearchOption.TopDirectoryOnly);
            }
            catch(Exception exc1)
            {
                return;
            }

            string[] fileNameComponents;
            foreach (FileInfo fileInfo in fileInfos)
            {
                string lastComponent = null;

                string fullFileName = fileInfo.FullName;
                // An artist name containing path separators or ".." could make the match point
                // elsewhere; such files are skipped.
                if (!IsDirectlyInFolder(bartTempDI.FullName, fullFileName))
                {
                    continue;
                }
                if (!fileInfo.Name.StartsWith(album.artist + "_", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                // Components are counted from the end. Example: "C:\Temp\Artist_Amazon_1_3.jpg"
                // splits into five parts and index 1 gives "Amazon". Underscores in the artist
                // name therefore do not shift the result, but underscores in the source name
                // would.
                fileNameComponents = fullFileName.Split(new char[] { '_', '.' });
                if (fileNameComponents.Length >= 4)
                {
                    lastComponent =
                        fileNameComponents[fileNameComponents.Length - 4];
                }
                if (!("LastFM".Equals(lastComponent)))
                {
                    try
                    {
                        fileInfo.Delete();
                    }
                    catch(Exception exc2)
                    {
                        // NOP
                    }
                }
            } // foreach(FileInfo fileInfo in fileInfos)
        } // private void purgeOldCovers(Album album)

        /// <summary>
        /// Returns only the paths actually written; a failing or rejected image is skipped and the
        /// rest are still saved.
        /// </summary>
        private List<string> SaveAlbumCoverLocalCache(Album album,
            List<KeyValuePair<Image, int>> imagesAndCounters,
            string configurationString)
        {

            List<string> newFilesList = new List<string>();
            string bartTemp = null;
            try
            {
                bartTemp = Path.GetTempPath();

                DirectoryInfo bartTempDI =
                    new DirectoryInfo(bartTemp);

            }
            catch(Exception exc3)
            {
                return newFilesList;
            }

            // Advances only after a successful save, so saved files are numbered 1, 2, 3… with no
            // gaps. The second number in the name is the counter carried over from the source.
            int outIterator = 1;

            foreach (KeyValuePair<Image, int> imageAndCounter
                in imagesAndCounters)
            {
                if (CancellationPending)
                {
                    return newFilesList;
                }
                if (this.Timeout)
                {
                    return newFilesList;
                }
                string newFile =
                    null;
                try
                {

                    newFile = bartTemp
                             + Path.DirectorySeparatorChar
                             + album.artist
                             + "_"
                             + configurationString
                             + "_"
                             + outIterator
                             + "_"
                             + imageAndCounter.Value
                             + ".jpg"
                             ;

                    // Rejects a name whose artist part would resolve outside the temp folder.
                    if (IsDirectlyInFolder(bartTemp, newFile))
                    {
                        imageAndCounter.Key.Save(newFile);
                        outIterator++;
                    }
                    else
                    {
                        newFile = null;
                    }
                }
                catch (Exception ex)
                {
                    newFile = null;
                }

                if (newFile != null)
                {
                    newFilesList.Add(newFile);
                }
            } // foreach (KeyValuePair<Image, int> imageAndCounter in imagesAndCounters)
            
            return newFilesList;
        } // private List<string> SaveAlbumCoverLocalCache(Album album, List<KeyValuePair<Image, int>> imagesAndCounters, string configurationString)

        /// <summary>
        /// Compares full paths case-insensitively, ignoring trailing separators, so "C:\Temp\" and
        /// "C:\temp" match; a path in a subfolder returns false.
        /// </summary>
        private static bool IsDirectlyInFolder(string folder, string filePath)
        {
            string folderFull = Path.GetFullPath(folder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string parent = Path.GetDirectoryName(Path.GetFullPath(filePath));
            return parent != null
                && string.Equals(parent.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar),
                                 folderFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Keeps each image paired with its URL's counter and drops URLs that yield no image, so
        /// the result can be shorter than the input.
        /// </summary>
        private List<KeyValuePair<Image, int>> 
            FetchAlbumCoversOfDescriptionPageURLs(List<KeyValuePair<string, int>> urlsAndCounters)
        {
            List<KeyValuePair<Image, int>> imagesAndCounters = new List<KeyValuePair<Image, int>>();

            foreach (KeyValuePair<string, int> urlAndCounter in urlsAndCounters)
            {
                if (CancellationPending)
                {
                    return imagesAndCounters;
                }
                if (this.Timeout)
                {
                    return imagesAndCounters;
                }

                // Tries mode 2 (no cookie container) first and falls back to mode 1 (referer
                // header) only when the first attempt returns null.
                Image tempImage2nd = FetchImageFromURLString(urlAndCounter.Key, 2);
                if (CancellationPending)
                {
                    return imagesAndCounters;
                }
                if (this.Timeout)
                {
                    return imagesAndCounters;
                }

                if (tempImage2nd == null)
                {
                    tempImage2nd = FetchImageFromURLString(urlAndCounter.Key, 1);
                }
                if (CancellationPending)
                {
                    return imagesAndCounters;
                }
                if (this.Timeout)
                {
                    return imagesAndCounters;
                }
                
                if (tempImage2nd != null)
                {
                    imagesAndCounters.Add(new KeyValuePair<Image, int>(tempImage2nd, urlAndCounter.Value));
                }
                if (CancellationPending)
                {
                    return imagesAndCounters;
                }
                if (this.Timeout)
                {
                    return imagesAndCounters;
                }
            } // foreach (KeyValuePair<string, int> urlAndCounter in urlsAndCounters)
            return imagesAndCounters;
        } // private List<KeyValuePair<Image, int>> FetchAlbumCoversOfDescriptionPageURLs(List<KeyValuePair<string, int>> urlsAndCounters)

        /// <summary>
        /// Mode 1 sets a referer and mode 2 clears cookies, both with a 35-second timeout; any
        /// other mode uses the request defaults.
        /// </summary>
        private Image FetchImageFromURLString(string URLString, int mode)
        {
            Image tempImage = null;
            try
            {
                // The request, response and stream are stored in the fields rather than locals, so
                // that TimeoutEvent can abort them mid-transfer.
                request = (HttpWebRequest)WebRequest.Create(URLString);
                request.AllowAutoRedirect = true;
                if (mode == 1)
                {
                    request.Referer = "http://www.google.com";
                    request.Timeout = 35000;
                }
                else if (mode == 2)
                {
                    request.CookieContainer = null;
                    request.Timeout = 35000;
                }

                response = request.GetResponse();
                responseStream = response.GetResponseStream();
                // The image keeps using the stream it was read from, so it is read from a copy in
                // memory that stays open for the image's life, not from the response stream closed
                // below; Save then writes the downloaded format.
                MemoryStream imageData = new MemoryStream();
                responseStream.CopyTo(imageData);
                tempImage = Image.FromStream(imageData);

                response.Close();
                responseStream.Close();
            }
            catch (Exception ex1)
            {
                // Every failure becomes null, including an abort by TimeoutEvent, bad data that is
                // not an image, or an HTTP error.
                return null;
            }

            return tempImage;
        }

        /// <summary>
        /// Runs once for each source, even when no file was saved, so listeners may receive an
        /// empty list.
        /// </summary>
        private void informMediaPlayerAboutNewCovers(List<string> newlyFetchedImagesPaths)
        {
            this.CurrentStatusArgs.NewlyFetchedImagesPaths = newlyFetchedImagesPaths;
            this.SetStatus(ArtworkStatus.InProgress_ArtworkAdded);
        }
        #endregion
        
        #region BackgroundWorkerWithProgress functions

        public override void Cancel()
        {
            base.Cancel();
        } // public override void Cancel()
        #endregion

        #region ArtworkStatus functions

        /// <summary>
        /// Listeners run synchronously on the caller's thread, which is the worker thread during
        /// DoWork. Because the args object is shared, a listener that stores it will later see
        /// newer statuses and paths.
        /// </summary>
        internal void SetStatus(ArtworkStatus status)
        {
            this.CurrentStatusArgs.Status = status;
            this.OnStatusEvent(this.CurrentStatusArgs);
        }
        /// <summary>
        /// The handler is invoked directly, so a listener exception propagates into the fetching
        /// code.
        /// </summary>
        protected virtual void OnStatusEvent(ArtworkStatusEventArgs arg)
        {
            if (StatusEvent != null)
            {
                StatusEvent(this, arg);
            }
        }
        #endregion

    }  // public class ArtWorkFetcher : BackgroundWorkerWithProgress
} // namespace Neat
