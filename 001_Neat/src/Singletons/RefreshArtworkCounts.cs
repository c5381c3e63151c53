using System;
using Neat;

namespace Singletons
{
    /// <summary>
    /// Reads again from iTunes how many artworks each track of the album carries, after new
    /// artwork was written to it.
    /// </summary>
    internal static class RefreshArtworkCounts
    {
        internal static void Invoke(Album album)
        {
            foreach (ITunesSong song in album.SongsInAlbum)
            {
                try
                {
                    song.albumartCount = song.Track.Artwork.Count;
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
