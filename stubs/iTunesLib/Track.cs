// Stand-in for the track, track collection and artwork objects of the iTunes COM library
// (iTunesLib). A track reads and writes its own <dict> in the library XML; its artwork is the
// numbered image files "<persistent id>_<n><ext>" in the host's artwork folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

namespace iTunesLib
{
    /// <summary>A track without a file (stream or remote); file tracks are <see cref="FileTrack"/>.</summary>
    internal class Track : IITTrack
    {
        internal readonly Host host;
        internal readonly XmlElement dict;

        internal Track(Host host, XmlElement dict)
        {
            this.host = host;
            this.dict = dict;
        }

        private string Str(string key) { lock (Host.Sync) return Host.Text(dict, key) ?? ""; }
        private void SetStr(string key, string value) => host.Set(dict, key, "string", string.IsNullOrEmpty(value) ? null : value);
        private int Int(string key) { int v; return int.TryParse(Str(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; }
        private void SetInt(string key, int value) => host.Set(dict, key, "integer", value == 0 ? null : value.ToString(CultureInfo.InvariantCulture));

        public string Name { get => Str("Name"); set => SetStr("Name", value); }
        public string Artist { get => Str("Artist"); set => SetStr("Artist", value); }
        public string AlbumArtist { get => Str("Album Artist"); set => SetStr("Album Artist", value); }
        public string Album { get => Str("Album"); set => SetStr("Album", value); }
        public string Composer => Str("Composer");
        public string Genre { get => Str("Genre"); set => SetStr("Genre", value); }
        public int Year { get => Int("Year"); set => SetInt("Year", value); }
        public int TrackNumber { get => Int("Track Number"); set => SetInt("Track Number", value); }
        public int TrackCount { get => Int("Track Count"); set => SetInt("Track Count", value); }
        /// <summary>
        /// A track without a file always reports the URL kind in this stub, while iTunes also
        /// distinguishes other kinds, such as CD, device and shared-library tracks.
        /// </summary>
        public virtual ITTrackKind Kind => ITTrackKind.ITTrackKindURL;
        public string KindAsString => Str("Kind");

        public DateTime DateAdded
        {
            get
            {
                string s = Str("Date Added");
                return s.Length == 0 ? DateTime.MinValue : XmlConvert.ToDateTime(s, XmlDateTimeSerializationMode.Local);
            }
        }

        /// <summary>The 16 hex digits of the track's persistent id (made from the track id when the file has none).</summary>
        internal string PersistentID
        {
            get
            {
                string id = Str("Persistent ID");
                return id.Length == 16 ? id.ToUpperInvariant() : Int("Track ID").ToString("X16");
            }
        }

        internal int High => unchecked((int)Convert.ToUInt32(PersistentID.Substring(0, 8), 16));
        internal int Low => unchecked((int)Convert.ToUInt32(PersistentID.Substring(8, 8), 16));

        public void GetITObjectIDs(out int sourceID, out int playlistID, out int trackID, out int databaseID)
        {
            // Source and playlist ids are fixed at 1 in this stub, and the database id repeats the
            // track id; in iTunes these come from the library's own objects, and a track's
            // database id is separate from its track id.
            sourceID = 1;
            playlistID = 1;
            trackID = Int("Track ID");
            databaseID = trackID;
        }

        public IITArtworkCollection Artwork => new ArtworkCollection(this);

        public IITArtwork AddArtworkFromFile(string filePath)
        {
            lock (Host.Sync)
            {
                int n = ArtFiles().Count + 1;
                string ext = Path.GetExtension(filePath);
                Directory.CreateDirectory(host.ArtworkFolder);
                File.Copy(filePath, ArtPath(n, ext.Length == 0 ? ".jpg" : ext));
                return new Artwork(this, n);
            }
        }

        /// <summary>
        /// Play here only records this track as the host's current track, and no audio starts,
        /// unlike iTunes, which begins playing it.
        /// </summary>
        public void Play() => host.Play(this);

        private string ArtPath(int n, string ext) => Path.Combine(host.ArtworkFolder, PersistentID + "_" + n.ToString(CultureInfo.InvariantCulture) + ext);

        /// <summary>The artwork files in order: "_1", "_2", ... up to the first number missing.</summary>
        internal List<string> ArtFiles()
        {
            List<string> files = new List<string>();
            if (!Directory.Exists(host.ArtworkFolder))
                return files;
            for (int n = 1; ; n++)
            {
                string[] found = Directory.GetFiles(host.ArtworkFolder, Path.GetFileName(ArtPath(n, ".*")));
                if (found.Length == 0)
                    return files;
                files.Add(found[0]);
            }
        }

        internal string ArtFile(int index)
        {
            List<string> files = ArtFiles();
            if (index < 1 || index > files.Count)
                throw new COMException("No artwork " + index + " on this track", unchecked((int)0x80070057));
            return files[index - 1];
        }

        /// <summary>Deletes one artwork file and numbers the later ones down by one.</summary>
        internal void DeleteArt(int index)
        {
            lock (Host.Sync)
            {
                File.Delete(ArtFile(index));
                for (int n = index + 1; ; n++)
                {
                    string[] found = Directory.GetFiles(host.ArtworkFolder, Path.GetFileName(ArtPath(n, ".*")));
                    if (found.Length == 0)
                        return;
                    File.Move(found[0], ArtPath(n - 1, Path.GetExtension(found[0])));
                }
            }
        }
    }

    /// <summary>A track backed by a media file; Location resolves the plist's file URL (relative ones against the library file).</summary>
    internal sealed class FileTrack : Track, IITFileOrCDTrack
    {
        internal FileTrack(Host host, XmlElement dict) : base(host, dict) { }

        public override ITTrackKind Kind => ITTrackKind.ITTrackKindFile;

        public string Location
        {
            get
            {
                string url;
                lock (Host.Sync)
                    url = Host.Text(dict, "Location");
                if (string.IsNullOrEmpty(url))
                    return "";
                url = url.Replace("file://localhost/", "file:///");
                if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                    return new Uri(url).LocalPath;
                return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(host.LibraryPath), Uri.UnescapeDataString(url)));
            }
        }
    }

    internal sealed class TrackCollection : IITTrackCollection
    {
        private readonly Host host;

        internal TrackCollection(Host host) { this.host = host; }

        public int Count => host.Tracks.Count;
        public IITTrack this[int index] => host.Tracks[index - 1];

        public IITTrack get_ItemByPersistentID(int highID, int lowID)
        {
            foreach (Track track in host.Tracks)
                if (track.High == highID && track.Low == lowID)
                    return track;
            return null;
        }

        public IEnumerator GetEnumerator() => host.Tracks.GetEnumerator();
    }

    internal sealed class ArtworkCollection : IITArtworkCollection
    {
        private readonly Track track;

        internal ArtworkCollection(Track track) { this.track = track; }

        public int Count { get { lock (Host.Sync) return track.ArtFiles().Count; } }

        public IITArtwork this[int index]
        {
            get
            {
                lock (Host.Sync)
                    track.ArtFile(index);
                return new Artwork(track, index);
            }
        }
    }

    /// <summary>The artwork at one position of a track's collection.</summary>
    internal sealed class Artwork : IITArtwork
    {
        private readonly Track track;
        private readonly int index;

        internal Artwork(Track track, int index)
        {
            this.track = track;
            this.index = index;
        }

        public void SaveArtworkToFile(string filePath)
        {
            lock (Host.Sync)
                File.Copy(track.ArtFile(index), filePath, true);
        }

        public void Delete() => track.DeleteArt(index);
    }
}
