using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using iTunesLib;
using Puzzl.Core;

namespace Neat
{
    /// <summary>
    /// The songs of the iTunes library, grouped into albums. Load(out bool) reads the library in
    /// the background through a SongLoader and reports each song and the end through the Async
    /// events; Load() reads it before returning. ITunesLibrary adds playback on top.
    /// </summary>
    public class SongLibrary : IDisposable
    {
        private List<Song> songs = new List<Song>();
        private List<Album> albums = new List<Album>();
        private Dictionary<string, Album> albumsByKey = new Dictionary<string, Album>();
        private SongLoader loader = null;
        private bool iTunesProblemDuringLoading = false;
        private bool sortByDateAdded = false;

        /// <summary>
        /// One song read (Percentage 0 when the load starts); raised on the thread that started
        /// the load when it has a message loop, otherwise on a worker thread.
        /// </summary>
        public event EventHandler<ProgressEventArgs> SongProcessedAsync;

        /// <summary>
        /// The load has ended (IsCancelled when it was cancelled); the lists hold its songs.
        /// </summary>
        public event EventHandler<ProgressEventArgs> SongProcessingCompleteAsync;

        public event EventHandler<EventArgs> SongRemovedAsync;
        public event EventHandler<EventArgs> SongFileCheckCompleteAsync;

        /// <summary>
        /// The song iTunes plays has changed; the sender is that song, or null.
        /// </summary>
        public event EventHandler CurrentTrackChanged;

        public SongLibrary()
        {
        }

        #region Lists

        public List<Song> List
        {
            get { return songs; }
        }

        public List<Song> SongsMissingArtwork
        {
            get
            {
                return songs.FindAll(delegate(Song song)
                {
                    ITunesSong iTunesSong = song as ITunesSong;
                    return iTunesSong == null || iTunesSong.albumartCount <= 0;
                });
            }
        }

        public List<Album> Albums
        {
            get { return albums; }
        }

        public List<Album> AlbumsMissingArtwork
        {
            get { return albums.FindAll(delegate(Album album) { return !album.HasAlbumArtwork; }); }
        }

        public List<Album> AlbumsWithArtwork
        {
            get { return albums.FindAll(delegate(Album album) { return album.HasAlbumArtwork; }); }
        }

        public bool HasSongs
        {
            get { return songs.Count > 0; }
        }

        public bool IsEmpty
        {
            get { return songs.Count == 0; }
        }

        public bool IsLoading
        {
            get { return loader != null && loader.IsBusy; }
        }

        /// <summary>
        /// True when some song lacks its artist, album, genre or year.
        /// </summary>
        public bool HasMissingMetaData
        {
            get
            {
                return songs.Exists(delegate(Song song)
                {
                    return string.IsNullOrEmpty(song.Artist) || string.IsNullOrEmpty(song.Album)
                        || string.IsNullOrEmpty(song.Genre) || string.IsNullOrEmpty(song.Year);
                });
            }
        }

        /// <summary>
        /// True when the last load could not read some tracks from iTunes.
        /// </summary>
        public bool ITunesProblemDuringLoading
        {
            get { return iTunesProblemDuringLoading; }
        }

        #endregion

        #region Loading

        /// <summary>
        /// Starts reading the library in the background. success is false when iTunes cannot be
        /// reached; the songs arrive through SongProcessedAsync and SongProcessingCompleteAsync.
        /// </summary>
        public void Load(out bool success)
        {
            success = false;
            Stop();
            try
            {
                int count = iTunesApplication.LibraryPlaylist.Tracks.Count;
            }
            catch (Exception)
            {
                return;
            }
            loader = new SongLoader();
            loader.ProgressChanged += new ProgressChangedEventHandler(LoaderProgressChanged);
            loader.RunWorkerCompleted += new RunWorkerCompletedEventHandler(LoaderCompleted);
            loader.RunWorkerAsync();
            success = true;
        }

        /// <summary>
        /// Reads the library again and returns when it is read; its end is reported as a
        /// background load's is.
        /// </summary>
        public void Load()
        {
            Stop();
            SongLoader syncLoader = new SongLoader();
            syncLoader.LoadSongs();
            TakeSongs(syncLoader);
            ReportLoaded(false);
        }

        /// <summary>
        /// Stops a running load without reporting its end.
        /// </summary>
        public void Stop()
        {
            if (loader != null)
            {
                loader.ProgressChanged -= new ProgressChangedEventHandler(LoaderProgressChanged);
                loader.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(LoaderCompleted);
                if (loader.IsBusy)
                {
                    loader.Cancel();
                }
                loader = null;
            }
        }

        /// <summary>
        /// Cancels a running load; its end is reported with IsCancelled and the songs read so far.
        /// </summary>
        public void CancelLoading()
        {
            if (loader != null && loader.IsBusy)
            {
                loader.Cancel();
            }
        }

        private void LoaderProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            EventHandler<ProgressEventArgs> handler = SongProcessedAsync;
            if (handler != null && e.UserState is ProgressEventArgs)
            {
                handler(this, (ProgressEventArgs)e.UserState);
            }
        }

        private void LoaderCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            SongLoader finished = (SongLoader)sender;
            TakeSongs(finished);
            ReportLoaded(e.Cancelled);
        }

        private void ReportLoaded(bool cancelled)
        {
            ProgressEventArgs args = new ProgressEventArgs(100, null, null);
            args.IsCancelled = cancelled;
            EventHandler<ProgressEventArgs> handler = SongProcessingCompleteAsync;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        private void TakeSongs(SongLoader finished)
        {
            songs = finished.Songs;
            iTunesProblemDuringLoading = finished.ITunesProblemDuringLoading;
            if (sortByDateAdded)
            {
                SortByDateAdded();
            }
            Refresh();
        }

        /// <summary>
        /// Keeps the songs in the order they were added to iTunes, also after later loads.
        /// </summary>
        public void SortByDateAdded()
        {
            sortByDateAdded = true;
            songs.Sort(delegate(Song first, Song second)
            {
                return DateAdded(first).CompareTo(DateAdded(second));
            });
        }

        private static DateTime DateAdded(Song song)
        {
            ITunesSong iTunesSong = song as ITunesSong;
            return iTunesSong == null ? DateTime.MinValue : iTunesSong.DateAdded;
        }

        #endregion

        #region Songs and albums

        /// <summary>
        /// Adds a song that is not in the library yet; false when it already is.
        /// </summary>
        public bool addObject(Song song)
        {
            if (song == null || songs.Contains(song))
            {
                return false;
            }
            songs.Add(song);
            return true;
        }

        /// <summary>
        /// Reads the song's tags again from iTunes.
        /// </summary>
        public void updateObject(Song song)
        {
            ITunesSong iTunesSong = song as ITunesSong;
            if (iTunesSong != null)
            {
                iTunesSong.currentmetadata.GetITSongFromTrack(iTunesSong);
            }
        }

        /// <summary>
        /// Groups the songs into albums again by their cleaned artist and album names. An album
        /// that still has songs keeps its object, so fetch states and selections stay with it.
        /// </summary>
        public void Refresh()
        {
            Dictionary<string, Album> previous = albumsByKey;
            Dictionary<string, Album> byKey = new Dictionary<string, Album>();
            List<Album> grouped = new List<Album>();
            foreach (Song song in songs)
            {
                ITunesSong iTunesSong = song as ITunesSong;
                string key = song.ArtistAlbumCleaned;
                if (iTunesSong == null || key == null)
                {
                    continue;
                }
                Album album;
                if (!byKey.TryGetValue(key, out album))
                {
                    if (previous.TryGetValue(key, out album))
                    {
                        album.SongsInAlbum.Clear();
                        album.Name = song.Album;
                        album.Artist = song.Artist;
                    }
                    else
                    {
                        album = new Album(song.Album, song.Artist, GetComposer(iTunesSong));
                    }
                    byKey.Add(key, album);
                    grouped.Add(album);
                }
                album.SongsInAlbum.Add(iTunesSong);
            }
            albumsByKey = byKey;
            albums = grouped;
        }

        private static string GetComposer(ITunesSong song)
        {
            try
            {
                return song.Track.Composer;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion

        #region Playback

        /// <summary>
        /// The iTunes application the library is read from.
        /// </summary>
        protected iTunesApp iTunesApplication
        {
            get { return MainWindow.iTunesApplicationWindow; }
        }

        public virtual bool IsPlaying(Song song)
        {
            return false;
        }

        public virtual void Play(Song song)
        {
        }

        public virtual void StopPlaying()
        {
        }

        /// <summary>
        /// The library's song that is playing now, or null.
        /// </summary>
        protected Song GetCurrentItem()
        {
            return songs.Find(delegate(Song song) { return IsPlaying(song); });
        }

        protected void RaiseCurrentTrackChanged(Song song)
        {
            EventHandler handler = CurrentTrackChanged;
            if (handler != null)
            {
                handler(song, EventArgs.Empty);
            }
        }

        #endregion

        #region Backup and disposal

        /// <summary>
        /// Copies the iTunes library file into the program's folder; failures are ignored.
        /// </summary>
        public static void BackupITunesLibraryToNeatFolder(SongLibrary library)
        {
            if (library == null)
            {
                return;
            }
            try
            {
                string source = library.iTunesApplication.LibraryXMLPath;
                Directory.CreateDirectory(AppFolder.FullPath);
                File.Copy(source, PathEx.Combine(AppFolder.FullPath, Path.GetFileName(source)), true);
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// Disposes the library when there is one, ignoring failures.
        /// </summary>
        public static void SafeIDispose(SongLibrary library)
        {
            if (library == null)
            {
                return;
            }
            try
            {
                library.Dispose();
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
