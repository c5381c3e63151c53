// Stand-in for the AMG.Lasso metadata recognition SDK and its online service. The engine keeps
// the configuration LassoManager gives it and identifies a recording from a local catalogue file
// instead of the service: the file named by the environment variable NEAT_LASSO_CATALOGUE, UTF-8,
// one recording a line, tab-separated, '#' starts a comment line:
// TrackId  AlbumId  Title  Artist  Album  AlbumArtist  Genre  Year  TrackNumber  TrackCount  Composer
// A recording matches when its title equals the title hint (or, with no title, the file name
// without its leading track number) and, when both are given, its artist equals the artist hint
// (case and surrounding blanks ignored). No catalogue or no match gives an empty result.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace AMG.Lasso
{
    public class Engine
    {
        public const string CatalogueVariable = "NEAT_LASSO_CATALOGUE";

        private string deviceName;
        private Uri server;
        private int timeoutMs;
        private string deviceId;

        public void SetConfigVariableString(string value) { deviceName = value; }
        public void SetConfigVariable(Uri value) { server = value; }
        public void SetConfigVariableInt(int value) { timeoutMs = value; }
        public void SetConfigVariableDeviceID(string value) { deviceId = value; }

        /// <summary>
        /// Identifies the recording in the file; title and artist are text hints. Returns the
        /// matching tracks, none when nothing is known. Throws LassoException when the engine is
        /// not configured or the service (the catalogue) cannot be read.
        /// </summary>
        public Track[] LookupTrack(string filePath, string title, string artist)
        {
            if (server == null || string.IsNullOrEmpty(deviceId) || string.IsNullOrEmpty(deviceName))
                throw new LassoException("engine is not configured");
            if (!File.Exists(filePath))
                throw new LassoException("cannot read " + filePath);
            if (string.IsNullOrEmpty(title))
                title = Regex.Replace(Path.GetFileNameWithoutExtension(filePath), @"^[\d\s.\-_]+", "");
            string path = Environment.GetEnvironmentVariable(CatalogueVariable);
            List<Track> found = new List<Track>();
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return found.ToArray();
            string[] lines;
            try { lines = File.ReadAllLines(path, Encoding.UTF8); }
            catch (Exception e) { throw new LassoException("service unavailable: " + e.Message); }
            foreach (string line in lines)
            {
                string[] f = line.Split('\t');
                if (line.StartsWith("#") || f.Length < 11)
                    continue;
                if (!Same(f[2], title) || (f[3].Trim() != "" && !string.IsNullOrEmpty(artist) && !Same(f[3], artist)))
                    continue;
                Album album = new Album(Num(f[1]), f[4].Trim(), f[5].Trim(), Num(f[9]));
                found.Add(new Track(Num(f[0]), f[2].Trim(), f[3].Trim(), f[6].Trim(), Num(f[7]), Num(f[8]), f[10].Trim(), album));
            }
            return found.ToArray();
        }

        private static bool Same(string a, string b)
        {
            return string.Equals((a ?? "").Trim(), (b ?? "").Trim(), StringComparison.OrdinalIgnoreCase);
        }

        private static int Num(string s)
        {
            int n;
            return int.TryParse(s.Trim(), out n) ? n : 0;
        }
    }

    public class LassoException : Exception
    {
        public LassoException(string message) : base(message) { }
    }
}
