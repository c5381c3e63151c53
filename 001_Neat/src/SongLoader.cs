using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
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

		/// <summary>
		/// Reads the library on the worker thread; the result is the list of songs.
		/// </summary>
		protected override object DoWork(DoWorkEventArgs e)
		{
			LoadSongs();
			if (CancellationPending)
			{
				e.Cancel = true;
			}
			return Songs;
		}

		/// <summary>
		/// Reads the tracks of the iTunes library into Songs, leaving out the kinds to ignore, and
		/// reports each song with its artwork thumbnail (Percentage 0 first). A track that cannot
		/// be read is skipped and sets ITunesProblemDuringLoading. Stops when cancelled or when
		/// MaxSongsToFetch songs are read (0 reads all).
		/// </summary>
		public void LoadSongs()
		{
			ReportProgress(0, new ProgressEventArgs(0, null, null));
			IITTrackCollection tracks;
			int count;
			try
			{
				tracks = MainWindow.iTunesApplicationWindow.LibraryPlaylist.Tracks;
				count = tracks.Count;
			}
			catch (Exception)
			{
				ITunesProblemDuringLoading = true;
				return;
			}
			for (int i = 1; i <= count; i++)
			{
				if (CancellationPending || (maxSongsToFetch > 0 && Songs.Count >= maxSongsToFetch))
				{
					return;
				}
				try
				{
					IITTrack track = tracks[i];
					if (kindsToIgnore.Contains(track.KindAsString))
					{
						continue;
					}
					ITunesSong song = new ITunesSong(track);
					song.currentmetadata.GetITSongFromTrack(song, track);
					song.albumartCount = track.Artwork.Count;
					song.DateAdded = track.DateAdded;
					FileInfo file = ITunesSong.FileExists(song.FullPath);
					if (file != null)
					{
						song.LastWriteTime = file.LastWriteTime;
					}
					AddSong(song);
					COMStatus cacheStatus;
					Image thumb = song.InitializeGetTrackArtwork(out cacheStatus);
					int percentage = Math.Max(1, i * 100 / count);
					ReportProgress(percentage, new ProgressEventArgs(percentage, thumb, song.persistentId));
				}
				catch (Exception)
				{
					ITunesProblemDuringLoading = true;
				}
			}
		}

	}
}
