/*
 * Loads the iTunes library into the main form and drives metadata lookups for its songs.
 * LoadSongLibrary stops and unhooks any previous library and its fetch managers, clears both list
 * views, and loads a new library, retrying until it succeeds or the user cancels. The download
 * handlers queue songs on metaDataFetchManager and start it when it is idle, but only when
 * IsTrialMode is true; otherwise they show a tooltip over the second tab and return. Lookup
 * results are kept in mapMetaData by song and redrawn row by row, and the reject handlers turn a
 * Success result into Rejected.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using Neat.Properties;
using BrightIdeasSoftware;
using Singletons;
using Application = System.Windows.Forms.Application;
using Control = System.Windows.Forms.Control;

namespace Neat
{
	public partial class FormMain : Form
	{
		/// <summary>
		/// Turns a lookup result into the text shown for a song; a null result and a Cancelled one
		/// both give an empty string, and any status without its own case shows its enum name.
		/// </summary>
		private string GetMetaDataString(MetaData md)
		{
			if (md == null) return string.Empty;

			switch (md.Status)
			{
			case MetaDataStatus.Success:
				return Resources.MetaDataText_Loaded;
			case MetaDataStatus.Failed_Lookup:
				return Resources.MetaDataText_FailedToLookup;
			case MetaDataStatus.Failed:
				return Resources.MetaDataText_FailedToNotFound;
			case MetaDataStatus.Failed_MissingFile:
				return Resources.MetaDataText_FailedMissingFile;
			case MetaDataStatus.Failed_NoData:
				return Resources.MetaDataText_FailedNoData;
			case MetaDataStatus.InProgress_Fetching:
				return Resources.MetaDataText_Fetching;
			case MetaDataStatus.Cancelled:
				return "";
			default:
				return md.Status.ToString();
			}
		}

		private void LoadSongLibrary()
		{
			IsExitOfferPending = true;
			// The old library's fetch managers are stopped and its async events unhooked before it
			// is replaced, so work and callbacks tied to it stop reaching this form.
			if (library != null)
			{
				metaDataFetchManager.Stop();
				artWorkFetchManager.Stop();
				library.Stop();
				library.SongProcessedAsync -= new EventHandler<ProgressEventArgs>(OnFetchProgress);
				library.SongProcessingCompleteAsync -= new EventHandler<ProgressEventArgs>(OnFetchCompleted);
				library.SongRemovedAsync -= new EventHandler<EventArgs>(RefreshLibraryAsync);
				library.SongFileCheckCompleteAsync -= new EventHandler<EventArgs>(RefreshStatusAsync);
			}
			songListView2.Invalidate();
			songListView2.SetObjects(null);
			albumListView.Invalidate();
			albumListView.SetObjects(null);
			library = new ITunesLibrary();
			bool success = false;
			// Load is repeated until it reports success; choosing Cancel sets
			// IsExitOfferDismissed, closes the form and returns before any handlers are attached.
			while(!success)
			{
				library.Load(out success);
				if (!success)
				{
					DialogResult retry = MessageBox.Show(this, Resources.DialogMsg_ErrorLoading, Resources.DialogMsgTitle_Error, MessageBoxButtons.RetryCancel, MessageBoxIcon.Stop);
					if (retry == System.Windows.Forms.DialogResult.Cancel)
					{
						IsExitOfferDismissed = true;
						this.Close();
						return;
					}
				}
			}
			
			// Handlers are attached only after a successful load, and the fetch button and export
			// item are enabled only when the library has songs.
			library.SongProcessedAsync += new EventHandler<ProgressEventArgs>(OnFetchProgress);
			library.SongProcessingCompleteAsync += new EventHandler<ProgressEventArgs>(OnFetchCompleted);
			library.SongRemovedAsync += new EventHandler<EventArgs>(RefreshLibraryAsync);
			library.SongFileCheckCompleteAsync += new EventHandler<EventArgs>(RefreshStatusAsync);
			library.SortByDateAdded();
			fetchButton.Enabled = library.HasSongs;
			exportMenuItem.Enabled = library.HasSongs; 
			UpdateItemCounts();
		}

		/// <summary>
		/// Loads the iTunes library again (the open menu item, the retry after a failed load and
		/// the start-up).
		/// </summary>
		public void RefreshLibrary()
		{
			LoadSongLibrary();
		}

		private void invokeDownloadMetaData()
		{
			// Queues the whole library together with the shared result map, then starts the
			// manager.
			metaDataFetchManager.Add(library, mapMetaData);
			metaDataFetchManager.Start();
		}

		void DownloadMetaData_ProgressChanged(object sender, MetaDataEventArgs e)
		{
			// The event's result, status and song are captured in a context, and ApplyMetaData is
			// posted with BeginInvoke to run later on the UI thread; nothing is posted if the form
			// is disposed or the event carries no song.
			FetchContext context = new FetchContext();
			context.Owner = this;
			if (IsDisposed)
				return;

			if (e.MetaData == null || e.MetaData.Song == null)
				return;
			context.Details = e.MetaData;
			context.FetchStatus = e.MetaData.Status;
			context.CurrentSong = e.MetaData.Song;
			BeginInvoke(new MethodInvoker(context.ApplyMetaData));
		}

		private void StoreMetaData(MetaData md)
		{
			// The indexer adds or overwrites, so a newer result for the same song replaces the
			// older one.
			mapMetaData[md.Song] = md;
		}

		/// <summary>
		/// Keeps a lookup result or a restored decision for its song and redraws the song's row.
		/// </summary>
		private void UpdateHistoryView(MetaData md)
		{
			StoreMetaData(md);
			songListView2.RefreshObject(md.Song);
		}

		private void songListView2_SelectedIndexChanged(object sender, EventArgs e)
		{
			Song song = (Song)this.songListView2.SelectedObject;
			if (song == null)
			{
				return;
			}
			// The tooltip is placed at the cursor's offset from the first tab page's screen point,
			// moved 10 px right and 6 px up, and stays for 2000 ms.
			if (!IsTrialMode)
			{
				Point p = Cursor.Position;
				Point s = PointToScreen(this.mainTabControl.TabPages[0].Location);
				Point delta = new Point(p.X - s.X, p.Y - s.Y);
				TabToolTip.ToolTipTitle = StringTable.ReadString(6857);
				TabToolTip.Show(Properties.Resources.ToolTip_ToggleView, 
					this.mainTabControl.TabPages[1],
									 delta.X + 10, 
									 delta.Y - 6, 
									 2000);
				return;
			}
			metaDataFetchManager.Add(song);
			// Start is called only when the manager is idle; a running manager keeps going and
			// takes up the newly added song.
			if (metaDataFetchManager.IsIdle)
			{
				metaDataFetchManager.Start();
			}
		}

		private void songListView2_DoubleClick(object sender, EventArgs e)
		{
			// Acts only when exactly one row is selected.
			bool selected = this.songListView2.SelectedIndices.Count == 1;
			if (!selected)
			{
				return;
			}
			Song song = this.songListView2.SelectedObject as Song;
			Point p, s;
			if (!IsTrialMode)
			{
				p = Cursor.Position;
				s = PointToScreen(this.mainTabControl.TabPages[0].Location);
				Point delta = new Point(p.X - s.X, p.Y - s.Y);
				TabToolTip.ToolTipTitle = StringTable.ReadString(6857);
				TabToolTip.Show(Properties.Resources.ToolTip_ToggleView, 
					this.mainTabControl.TabPages[1],
									 delta.X + 10, 
									 delta.Y - 6, 
									 2000);
				return;
			}
			metaDataFetchManager.Add(song);
			if (metaDataFetchManager.IsIdle)
			{
				metaDataFetchManager.Start();
			}
			// DoEvents lets pending UI messages run before focus goes back to the list.
			Application.DoEvents();
			songListView2.Focus();
		}

		private void toolStripMenuItem_MetaData_Download_Click(object sender, EventArgs e)
		{
			bool noneSelected = this.songListView2.SelectedIndices.Count == 0;
			if (noneSelected)
				return;
			// The songs to queue come from songListView's selection, while the empty check above
			// uses songListView2.
			displayedSongs = this.songListView.SelectedObjects;
			Point p, s;
			if (!IsTrialMode)
			{
				p = Cursor.Position;
				s = PointToScreen(this.mainTabControl.TabPages[0].Location);
				Point deltax = new Point(p.X - s.X, p.Y - s.Y);
				TabToolTip.ToolTipTitle = StringTable.ReadString(6857);
				TabToolTip.Show(
					Properties.Resources.ToolTip_ToggleView, 
					this.mainTabControl.TabPages[1],
					deltax.X + 10, 
					deltax.Y - 6, 
					2000);
				return;
			}
			// Here the manager is started before the songs are added, and DoEvents after each Add
			// keeps the window responsive during long selections.
			if (metaDataFetchManager.IsIdle)
			{
				metaDataFetchManager.Start();
			}
			for (int i = 0; i < displayedSongs.Count; i++)
			{
				metaDataFetchManager.Add(displayedSongs[i]);
				Application.DoEvents();
			}
			songListView2.Focus();
		}

		private void toolStripMenuItem_MetaData_DownloadASX_Click(object sender, EventArgs e)
		{
			bool selected = this.songListView2.SelectedIndices.Count == 1;
			if (!selected)
			{
				return;
			}
			Song song = this.songListView2.SelectedObject as Song;
			MetaData md;
			MetaDataStatus mdStatus;
			using (WaitCursor cursor = new WaitCursor())
			{
				md = GetMetaData(song);
				if (md == null)
				{
					mdStatus = MetaDataStatus.None;
				}
				else
				{
					mdStatus = md.Status;
				}
				// Only a Success result becomes Rejected; a song with no result or with any other
				// status is left as it is, but its row is still redrawn.
				if (mdStatus == MetaDataStatus.Success)
				{
					md.Status = MetaDataStatus.Rejected;
				}
				this.songListView2.RefreshObject(song);
				this.lastFilterColumnIndex = -3;
				this.songListView2.Invalidate();
				this.songListView2.EnsureModelVisible(song);
			}
			songListView2.Focus();
		}

		private void toolStripMenuItem_MetaData_DownloadASX_ALL_Click(object sender, EventArgs e)
		{
			bool noneSelected = this.songListView2.SelectedIndices.Count == 0;
			if (noneSelected)
			{
				return;
			}
			IList selectedSongs = this.songListView2.SelectedObjects;
			using (WaitCursor cursor = new WaitCursor())
			{
				// Each selected song is handled like the single-song reject, and the rows and
				// status summary are refreshed once after the loop.
				foreach (Song song in selectedSongs)
				{
					MetaData md = GetMetaData(song);
					MetaDataStatus mdStatus;
					if (md == null)
					{
						mdStatus = MetaDataStatus.None;
					}
					else
					{
						mdStatus = md.Status;
					}
					if (mdStatus == MetaDataStatus.Success)
					{
						md.Status = MetaDataStatus.Rejected;
					}
				}
				this.songListView2.RefreshObjects(selectedSongs);
				UpdateStatusSummary();
			}
			songListView2.Focus();
		}
	}
}
