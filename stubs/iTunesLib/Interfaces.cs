// Stand-in for the iTunes COM type library (iTunesLib): the interfaces and the enum of the host
// program, with only the members Neat and its library loader call.
using System;
using System.Collections;

namespace iTunesLib
{
    public enum ITTrackKind { ITTrackKindFile = 1, ITTrackKindURL = 3 }

    public interface IiTunes
    {
        IITBrowserWindow BrowserWindow { get; }
        IITSourceCollection Sources { get; }
        string LibraryXMLPath { get; }
        IITLibraryPlaylist LibraryPlaylist { get; }
        /// <summary>Null unless a track was played and not stopped since.</summary>
        IITTrack CurrentTrack { get; }
        object GetITObjectByID(int sourceID, int playlistID, int trackID, int databaseID);
        int get_ITObjectPersistentIDHigh(object iObject);
        int get_ITObjectPersistentIDLow(object iObject);
        void Stop();
        void Pause();
    }

    public interface IITBrowserWindow
    {
        string Name { get; }
        bool Minimized { get; set; }
    }

    public interface IITSourceCollection
    {
        int Count { get; }
    }

    public interface IITLibraryPlaylist
    {
        IITTrackCollection Tracks { get; }
    }

    /// <summary>Tracks of the library, indexed from 1.</summary>
    public interface IITTrackCollection : IEnumerable
    {
        int Count { get; }
        IITTrack this[int index] { get; }
        IITTrack get_ItemByPersistentID(int highID, int lowID);
    }

    public interface IITObject
    {
        string Name { get; set; }
        void GetITObjectIDs(out int sourceID, out int playlistID, out int trackID, out int databaseID);
    }

    public interface IITTrack : IITObject
    {
        string Artist { get; set; }
        string AlbumArtist { get; set; }
        string Album { get; set; }
        string Composer { get; }
        string Genre { get; set; }
        int Year { get; set; }
        int TrackNumber { get; set; }
        int TrackCount { get; set; }
        ITTrackKind Kind { get; }
        string KindAsString { get; }
        DateTime DateAdded { get; }
        IITArtworkCollection Artwork { get; }
        IITArtwork AddArtworkFromFile(string filePath);
        void Play();
    }

    /// <summary>A track backed by a media file.</summary>
    public interface IITFileOrCDTrack : IITTrack
    {
        string Location { get; }
    }

    /// <summary>Artwork of one track, indexed from 1; deleting an item moves the later ones down.</summary>
    public interface IITArtworkCollection
    {
        int Count { get; }
        IITArtwork this[int index] { get; }
    }

    public interface IITArtwork
    {
        void SaveArtworkToFile(string filePath);
        void Delete();
    }
}
