using System.Collections.Generic;
using System.IO;
using Singletons;

namespace Neat
{
    /// <summary>
    /// The songs of one album of the library, with the state of its artwork lookup. It is also
    /// the key under which the artwork fetch queue keeps its fetchers.
    /// </summary>
    public class Album
    {
        private string m_name;
        private string m_artist;
        private string m_composer;
        private Song m_mainAlbumSong;

        /// <summary>
        /// The album's tracks, in library order.
        /// </summary>
        public List<ITunesSong> SongsInAlbum = new List<ITunesSong>();

        /// <summary>
        /// Cover files found by the running lookup; cleared when it finishes.
        /// </summary>
        public List<string> FetchedAlbumArtTEMP = new List<string>();

        /// <summary>
        /// How many covers the last finished lookup found.
        /// </summary>
        public int FetchedArtworkCount = 0;

        public FreshlyFetchedArtworkStatus FreshlyFetchedArtwork = FreshlyFetchedArtworkStatus.NotFreshlyFetched;

        /// <summary>
        /// The album's kind as the album list shows it: the with-artwork category (the one its
        /// label and the album filter share) when every track carries artwork, otherwise none.
        /// </summary>
        public string Category
        {
            get { return HasAlbumArtwork ? StringTable.ReadString(4230) : null; }
        }

        public Album(string name, string artist, string composer)
        {
            this.m_name = name;
            this.m_artist = artist;
            this.m_composer = composer;
        }

        /// <summary>
        /// The album title; AlbumName, AlbumTitle and theActualAlbum read the same value.
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public string AlbumName
        {
            get { return m_name; }
        }

        public string AlbumTitle
        {
            get { return m_name; }
        }

        public string theActualAlbum
        {
            get { return m_name; }
        }

        /// <summary>
        /// The album's artist; theAlbumArtist and artist read the same value.
        /// </summary>
        public string Artist
        {
            get { return m_artist; }
            set { m_artist = value; }
        }

        public string theAlbumArtist
        {
            get { return m_artist; }
        }

        public string artist
        {
            get { return m_artist; }
        }

        public string Composer
        {
            get { return m_composer; }
            set { m_composer = value; }
        }

        /// <summary>
        /// The song that stands for the album: the first track unless one was chosen.
        /// </summary>
        public Song MainAlbumSong
        {
            get
            {
                if (m_mainAlbumSong == null && SongsInAlbum.Count > 0)
                {
                    return SongsInAlbum[0];
                }
                return m_mainAlbumSong;
            }
            set { m_mainAlbumSong = value; }
        }

        public int TrackCount
        {
            get { return SongsInAlbum.Count; }
        }

        /// <summary>
        /// How many of the album's tracks carry artwork.
        /// </summary>
        public int NumImages
        {
            get
            {
                int count = 0;
                foreach (ITunesSong song in SongsInAlbum)
                {
                    if (song.albumartCount > 0)
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        /// <summary>
        /// True when every track of the album carries artwork.
        /// </summary>
        public bool HasAlbumArtwork
        {
            get { return SongsInAlbum.Count > 0 && NumImages == SongsInAlbum.Count; }
        }

        /// <summary>
        /// True once an artwork lookup for the album has ended.
        /// </summary>
        public bool IsLookupComplete
        {
            get { return FreshlyFetchedArtwork != FreshlyFetchedArtworkStatus.NotFreshlyFetched; }
        }

        /// <summary>
        /// The folder of the main song's file, or empty when it has none.
        /// </summary>
        public string FolderPath
        {
            get
            {
                Song song = MainAlbumSong;
                if (song == null || string.IsNullOrEmpty(song.FullPath))
                {
                    return string.Empty;
                }
                return Path.GetDirectoryName(song.FullPath);
            }
        }
    }
}
