using System.IO;

namespace Neat
{
    /// <summary>
    /// What the album panel shows of an album and where the artwork fetch keeps the covers it
    /// found: in the temp folder, named (artist)_(source)_(index)_(counter).jpg.
    /// </summary>
    public static class StaticResourcesAndUtilities
    {
        /// <summary>
        /// How many covers the album's last finished lookup found.
        /// </summary>
        public static int GetNumFetchedAlbumArt(Album album)
        {
            return album.FetchedArtworkCount;
        }

        /// <summary>
        /// The album title for a label; an ampersand is doubled so it shows instead of underlining.
        /// </summary>
        public static string SanitizeString(Album album)
        {
            return (album.AlbumTitle ?? "").Replace("&", "&&");
        }

        /// <summary>
        /// The album's folder for a label, ampersands doubled as in SanitizeString.
        /// </summary>
        public static string SanitizePath(Album album)
        {
            return album.FolderPath.Replace("&", "&&");
        }

        /// <summary>
        /// The cached cover of the album's main song, or null when it has none.
        /// </summary>
        public static string GetFetchedAlbumArt(Album album)
        {
            Song song = album.MainAlbumSong;
            return song == null ? null : song.GetOriginalTrackArtwork();
        }

        /// <summary>
        /// The start of the names of the album's fetched cover files (the artwork fetch names them
        /// after the album's artist); empty when the album has no artist.
        /// </summary>
        public static string GetArtworkFileName(Album album)
        {
            return album.artist;
        }

        /// <summary>
        /// The folder the artwork fetch saves covers in.
        /// </summary>
        public static string GetCurrentCoverFolder()
        {
            return Path.GetTempPath();
        }
    }
}
