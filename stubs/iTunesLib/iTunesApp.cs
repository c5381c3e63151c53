// Stand-in for the iTunes COM application object (iTunesLib.iTunesApp). Every instance fronts
// the one process-wide Host; creating the first one "starts iTunes", which fails with a
// COMException when NEAT_ITUNES_LIBRARY is not set.
using System.Runtime.InteropServices;

namespace iTunesLib
{
    public class iTunesApp : IiTunes
    {
        private readonly Host host;

        public iTunesApp()
        {
            host = Host.Instance;
        }

        public IITBrowserWindow BrowserWindow => new Window(host);
        public IITSourceCollection Sources => new SourceCollection();
        public string LibraryXMLPath => host.LibraryPath;
        public IITLibraryPlaylist LibraryPlaylist => new Playlist(host);
        public IITTrack CurrentTrack { get { lock (Host.Sync) return host.Current; } }

        public object GetITObjectByID(int sourceID, int playlistID, int trackID, int databaseID)
        {
            int source, playlist, track, database;
            foreach (Track t in host.Tracks)
            {
                t.GetITObjectIDs(out source, out playlist, out track, out database);
                if (source == sourceID && playlist == playlistID && track == trackID && database == databaseID)
                    return t;
            }
            return null;
        }

        public int get_ITObjectPersistentIDHigh(object iObject) => AsTrack(iObject).High;
        public int get_ITObjectPersistentIDLow(object iObject) => AsTrack(iObject).Low;

        private static Track AsTrack(object iObject)
        {
            Track track = iObject as Track;
            if (track == null)
                throw new COMException("Not an iTunes object", unchecked((int)0x80070057));
            return track;
        }

        /// <summary>Stops playing; the current track is gone afterwards.</summary>
        public void Stop() => host.Stop(true);

        /// <summary>Stops playing but keeps the current track.</summary>
        public void Pause() => host.Stop(false);

        private sealed class Window : IITBrowserWindow
        {
            private readonly Host host;
            internal Window(Host host) { this.host = host; }
            public string Name => "iTunes";
            public bool Minimized { get => host.Minimized; set => host.Minimized = value; }
        }

        /// <summary>The player has one source: its library.</summary>
        private sealed class SourceCollection : IITSourceCollection
        {
            public int Count => 1;
        }

        private sealed class Playlist : IITLibraryPlaylist
        {
            private readonly Host host;
            internal Playlist(Host host) { this.host = host; }
            public IITTrackCollection Tracks => new TrackCollection(host);
        }
    }
}
