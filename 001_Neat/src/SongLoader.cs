using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using iTunesLib;

namespace Neat
{
	///<summary>Loads songs in the background</summary>
	public class SongLoader : BackgroundWorkerWithProgress
	{
		private int maxSongsToFetch = 0;
		public bool ITunesProblemDuringLoading = false;
		public List<Song> Songs = new List<Song>();
		private List<string> kindsToIgnore = new List<string>();

		public SongLoader()
		{
			// Collect the kinds to ignore
			string s;
			// Read once here; later changes to the setting don't reach an existing loader.
			foreach (string kindString in Util.Split(Config.KindsToIgnoreImport)) {
				s = kindString;
				kindsToIgnore.Add(s);
			}
		}

		public int MaxSongsToFetch
		{
			get { return maxSongsToFetch; }
			set { maxSongsToFetch = value; }
		}

		/// <summary>
		/// Returns the loader's own list, not a copy, so callers' changes alter which kinds are
		/// skipped.
		/// </summary>
		public IList<string> KindsToIgnore
		{
			get { return kindsToIgnore; }
		}

		protected void AddSong(Song song)
		{
			Songs.Add(song);
		}

	}
}
