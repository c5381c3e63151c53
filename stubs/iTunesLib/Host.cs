// Stand-in for the iTunes host program behind the iTunesLib COM library: one process-wide
// application holding the library read from an iTunes library XML file (Apple plist) named by
// the environment variable NEAT_ITUNES_LIBRARY. Tag changes are written back into that file
// shortly after they are made; artwork lives as image files in the folder
// "<library name>.artwork" beside it, named "<persistent id>_<n><ext>" with n counting from 1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml;

namespace iTunesLib
{
    internal sealed class Host
    {
        internal const string LibraryVariable = "NEAT_ITUNES_LIBRARY";
        private static Host instance;
        internal static readonly object Sync = new object();

        internal readonly string LibraryPath;
        internal readonly string ArtworkFolder;
        internal readonly List<Track> Tracks = new List<Track>();
        internal Track Current;
        internal bool Minimized;
        private readonly XmlDocument doc = new XmlDocument();
        private readonly Timer saveTimer;
        private bool dirty;

        /// <summary>Starts the application on first use; throws as a failed COM start when no library is set.</summary>
        internal static Host Instance
        {
            get
            {
                lock (Sync)
                {
                    if (instance == null)
                    {
                        string path = Environment.GetEnvironmentVariable(LibraryVariable);
                        if (string.IsNullOrEmpty(path))
                            throw new COMException(LibraryVariable + " is not set: no iTunes library to open", unchecked((int)0x80040154));
                        instance = new Host(Path.GetFullPath(path));
                    }
                    return instance;
                }
            }
        }

        private Host(string path)
        {
            LibraryPath = path;
            saveTimer = new Timer(delegate { Flush(); });
            AppDomain.CurrentDomain.ProcessExit += delegate { Flush(); };
            ArtworkFolder = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + ".artwork");
            if (!File.Exists(path))
            {
                // Like a first start of the player: an empty library is created.
                doc.LoadXml("<plist version=\"1.0\"><dict><key>Tracks</key><dict/><key>Playlists</key><array/></dict></plist>");
                Save();
            }
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(path, settings))
                doc.Load(reader);
            XmlElement tracks = Value(doc.DocumentElement["dict"], "Tracks");
            if (tracks == null)
                return;
            foreach (KeyValuePair<string, XmlElement> pair in Pairs(tracks))
            {
                if (pair.Value.Name != "dict")
                    continue;
                string type = Text(pair.Value, "Track Type");
                string location = Text(pair.Value, "Location");
                bool remote = type == "URL" || type == "Remote" || (location != null && !location.StartsWith("file:", StringComparison.OrdinalIgnoreCase) && location.Contains("://"));
                Tracks.Add(remote ? new Track(this, pair.Value) : new FileTrack(this, pair.Value));
            }
        }

        /// <summary>The key/value pairs of a plist dict, in file order.</summary>
        internal static IEnumerable<KeyValuePair<string, XmlElement>> Pairs(XmlElement dict)
        {
            XmlElement key = null;
            foreach (XmlNode node in dict.ChildNodes)
            {
                XmlElement e = node as XmlElement;
                if (e == null)
                    continue;
                if (e.Name == "key")
                    key = e;
                else if (key != null)
                {
                    yield return new KeyValuePair<string, XmlElement>(key.InnerText, e);
                    key = null;
                }
            }
        }

        internal static XmlElement Value(XmlElement dict, string key)
        {
            if (dict == null)
                return null;
            foreach (KeyValuePair<string, XmlElement> pair in Pairs(dict))
                if (pair.Key == key)
                    return pair.Value;
            return null;
        }

        internal static string Text(XmlElement dict, string key)
        {
            XmlElement value = Value(dict, key);
            return value == null ? null : value.InnerText;
        }

        /// <summary>Sets, replaces or (for null) removes one key of a plist dict; the library is saved
        /// half a second after the last change, and at the latest when the process ends.</summary>
        internal void Set(XmlElement dict, string key, string type, string text)
        {
            lock (Sync)
            {
                XmlElement old = Value(dict, key);
                if (old != null && text == null)
                {
                    dict.RemoveChild(PreviousKey(old));
                    dict.RemoveChild(old);
                }
                else if (text != null)
                {
                    XmlElement value = doc.CreateElement(type);
                    value.InnerText = text;
                    if (old != null)
                        dict.ReplaceChild(value, old);
                    else
                    {
                        XmlElement k = doc.CreateElement("key");
                        k.InnerText = key;
                        dict.AppendChild(k);
                        dict.AppendChild(value);
                    }
                }
                dirty = true;
                saveTimer.Change(500, Timeout.Infinite);
            }
        }

        private void Flush()
        {
            lock (Sync)
            {
                if (dirty)
                    Save();
                dirty = false;
            }
        }

        private static XmlNode PreviousKey(XmlNode value)
        {
            XmlNode node = value.PreviousSibling;
            while (!(node is XmlElement))
                node = node.PreviousSibling;
            return node;
        }

        /// <summary>Writes the whole library back as an Apple plist (through a temporary file).</summary>
        private void Save()
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = "\t";
            settings.Encoding = new UTF8Encoding(false);
            string temp = LibraryPath + ".tmp";
            using (XmlWriter writer = XmlWriter.Create(temp, settings))
            {
                writer.WriteStartDocument();
                writer.WriteDocType("plist", "-//Apple//DTD PLIST 1.0//EN", "http://www.apple.com/DTDs/PropertyList-1.0.dtd", null);
                doc.DocumentElement.WriteTo(writer);
            }
            if (File.Exists(LibraryPath))
                File.Delete(LibraryPath);
            File.Move(temp, LibraryPath);
        }

        internal void Play(Track track)
        {
            lock (Sync)
                Current = track;
        }

        /// <summary>Playing stops; the current track is kept only when not forgotten.</summary>
        internal void Stop(bool forget)
        {
            lock (Sync)
                if (forget)
                    Current = null;
        }
    }
}
