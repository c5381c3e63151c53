using System;
using iTunesLib;

namespace Neat
{
    /// <summary>
    /// The tags of an iTunes song as they go to and come from its track: a view of the song's own
    /// values, which the program edits before ITunesSong.Commit writes them.
    /// </summary>
    public class ITSong
    {
        private readonly ITunesSong song;

        public ITSong(ITunesSong song)
        {
            this.song = song;
        }

        public string Title
        {
            get { return song.Title; }
        }

        public string Artist
        {
            get { return song.Artist; }
        }

        public string Album
        {
            get { return song.Album; }
        }

        public string AlbumArtist
        {
            get { return song.AlbumArtist; }
        }

        public string Genre
        {
            get { return song.Genre; }
        }

        public string Year
        {
            get { return song.Year; }
        }

        public string Tracknumber
        {
            get { return song.TrackNumber; }
        }

        public string Trackcount
        {
            get { return song.TrackCount; }
        }

        /// <summary>
        /// Takes the track's tags into the song; a number of 0 (not set) becomes empty.
        /// </summary>
        public void GetITSongFromTrack(ITunesSong song, IITTrack track)
        {
            song.Title = track.Name;
            song.Artist = track.Artist;
            song.Album = track.Album;
            song.AlbumArtist = track.AlbumArtist;
            song.Genre = track.Genre;
            song.Year = Number(track.Year);
            song.TrackNumber = Number(track.TrackNumber);
            song.TrackCount = Number(track.TrackCount);
        }

        /// <summary>
        /// Takes the tags again from the song's track as iTunes finds it now; the song stays as
        /// it is when the track cannot be read.
        /// </summary>
        public void GetITSongFromTrack(ITunesSong song)
        {
            try
            {
                IITTrack track = song.Track;
                if (track != null)
                {
                    GetITSongFromTrack(song, track);
                }
            }
            catch (Exception)
            {
            }
        }

        private static string Number(int value)
        {
            return value > 0 ? value.ToString() : string.Empty;
        }
    }
}
