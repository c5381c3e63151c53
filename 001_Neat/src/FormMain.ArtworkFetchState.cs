/*
 * Takes one album's artwork fetch status into the main form and updates the screen to match.
 * ProcessArtwork records the outcome on the Album. While artwork arrives it collects the fetched
 * files into the album's temporary list. When a fetch finishes it keeps their count and empties
 * that list. It then updates the form's shared fetch controls and, only if this album is the
 * single selection, redraws the artwork panel and message label.
 */
using System;
using System.IO;
using System.Linq;

using System.Web;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Net.Mime;
using System.Security;

using System.Windows;
using System.Windows.Forms;
using System.Drawing;

using System.Collections.Generic;

using System.Threading;

using BrightIdeasSoftware;
using Manina.Windows.Forms;
using ProgressODoom;
using iTunesLib;

using OSPlaylist;


namespace Neat
{
	public partial class FormMain
	{
		private sealed partial class ArtworkFetchState
		{
			public void ProcessArtwork()
			{
				// Any status other than Waiting makes the calling thread pause for 10 ms before
				// the status is read below.
				if (Status != ArtworkStatus.Waiting)
				{
					Thread.Sleep(10);
				}

				// NotFound and Cancelled count as done, just like Finished_Done. Only
				// Finished_Failed is recorded as a failed lookup, and the waiting and in-progress
				// statuses reset the flag.
				if (Status == ArtworkStatus.NotFound || Status == ArtworkStatus.Finished_Done || Status == ArtworkStatus.Finished_Cancelled)
				{
					Album.FreshlyFetchedArtwork = FreshlyFetchedArtworkStatus.FreshlyFetched_Done;
				}
				else if (Status == ArtworkStatus.Finished_Failed)
				{
					Album.FreshlyFetchedArtwork = FreshlyFetchedArtworkStatus.FreshlyFetched_FailedLookup;
				}
				else
				{
					Album.FreshlyFetchedArtwork = FreshlyFetchedArtworkStatus.NotFreshlyFetched;
				}

				bool finished = Status == ArtworkStatus.NotFound || Status == ArtworkStatus.Finished_Done || Status == ArtworkStatus.Finished_Failed || Status == ArtworkStatus.Finished_Cancelled;

				// Files gather in the temporary list across calls. A finished status stores their
				// total and empties the list, so the next fetch counts from zero. For example, two
				// calls adding 2 and 3 files leave a count of 5.
				if (Status == ArtworkStatus.InProgress_ArtworkAdded)
				{
					foreach (string file in ArtworkFiles)
					{
						Album.FetchedAlbumArtTEMP.Add(file);
					}
				}
				else if (finished)
				{
					Album.FetchedArtworkCount = Album.FetchedAlbumArtTEMP.Count;
					Album.FetchedAlbumArtTEMP.Clear();
					Owner.albumListView.RefreshObject(Album);
				}

				// Resuming is offered only while the manager is running and still holds
				// work.
				Owner.resumeButton.Enabled = Owner.artWorkFetchManager.IsRunning && !Owner.artWorkFetchManager.IsEmpty;
				Owner.UpdateFetchStatus();
				// The tooltip on the second tab is hidden once the manager has stopped or has no
				// work left.
				if (!Owner.artWorkFetchManager.IsRunning || Owner.artWorkFetchManager.IsEmpty)
				{
					Owner.StatusToolTip.Hide(Owner.mainTabControl.TabPages[1]);
				}
				Owner.UpdateItemCounts();

				bool singleSelection = Owner.albumListView.SelectedObjects.Count == 1;
				bool multipleSelection = Owner.albumListView.SelectedObjects.Count > 1;
				if (multipleSelection)
				{
					Owner.UpdateFetchStatus2();
				}

				Album selectedAlbum = Owner.albumListView.SelectedObject as Album;
				// The panel and label show only the selected album. Progress for any other album,
				// or a multiple or empty selection, stops here.
				if (!singleSelection || !ReferenceEquals(selectedAlbum, Album))
				{
					return;
				}

				if (Status == ArtworkStatus.Waiting)
				{
					Owner.ArtworkView.Items.Clear();
					Owner.ArtworkView.Items.Clear();
					Owner.ExportProgress.Visible = true;
					Owner.removeButton.Visible = false;
					if (Fetcher != null && FetchEnabled)
					{
						ShowMessage(Singletons.StringTable.ReadString(8317));
						return;
					}
					ShowMessage(Singletons.StringTable.ReadString(8446));
					return;
				}

				if (Status == ArtworkStatus.InProgress_Fetching)
				{
					Owner.ExportProgress.Visible = true;
					Owner.removeButton.Visible = false;
					if (Fetcher != null && FetchEnabled)
					{
						ShowMessage(Singletons.StringTable.ReadString(8317));
						return;
					}
					ShowMessage(Singletons.StringTable.ReadString(8483));
					return;
				}

				if (Status == ArtworkStatus.InProgress_ArtworkAdded)
				{
					Owner.ExportProgress.Visible = true;
					Owner.removeButton.Visible = false;
					// When fetched files exist, the label is hidden so the images show. Otherwise
					// one of two messages appears, chosen by whether a fetcher is present and
					// enabled.
					if (Album.FetchedAlbumArtTEMP.Count > 0)
					{
						Owner.albumArtistLabel.Visible = false;
					}
					else if (Fetcher != null && FetchEnabled)
					{
						ShowMessage(Singletons.StringTable.ReadString(8317));
					}
					else
					{
						ShowMessage(Singletons.StringTable.ReadString(8483));
					}

					List<ImageListViewItem> items = new List<ImageListViewItem>();
					foreach (string file in Album.FetchedAlbumArtTEMP)
					{
						items.Add(new ImageListViewItem(file));
					}

					Dictionary<ImageListViewItem, Size> sizes = new Dictionary<ImageListViewItem, Size>();
					foreach (ImageListViewItem item in items)
					{
						int width = 0;
						int height = 0;
						// A file that can't be opened or decoded keeps a 0 by 0 size, and the loop
						// goes on.
						try
						{
							Stream stream = new FileStream(item.FileName, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Write | FileShare.Delete);
							Image image = Image.FromStream(stream, false, false);
							width = image.Width;
							height = image.Height;
							stream.Close();
						}
						catch (Exception)
						{
						}
						sizes.Add(item, new Size(width, height));
						// The caption is the width and height joined by a string from the table.
						item.Text = sizes[item].Width + Singletons.StringTable.ReadString(8510) + sizes[item].Height;
					}

					Owner.ArrangeItemsWithSizes(items, sizes);
					if (ItemComparison == null)
					{
						ItemComparison = new Comparison<ImageListViewItem>(CompareByIndex);
					}
					// Sorting by the rank ArrangeItemsWithSizes put in Tag makes the lower positions
					// fill first, so each later Insert lands where it was arranged.
					items.Sort(ItemComparison);
					Owner.ArtworkView.Items.Clear();

					foreach (ImageListViewItem item in items)
					{
						// An Index below zero or past the current count is appended at the end.
						// For example, with two items shown, an Index of 5 goes last.
						if (item.Index < 0 || item.Index > Owner.ArtworkView.Items.Count)
						{
							Owner.ArtworkView.Items.Add(item);
						}
						else
						{
							Owner.ArtworkView.Items.Insert(item.Index, item);
						}
					}
				}
				else if (finished)
				{
					Owner.ExportProgress.Visible = false;
					if (selectedAlbum.TrackCount > 0)
					{
						Owner.removeButton.Text = Singletons.StringTable.ReadString(8357);
					}
					else
					{
						Owner.removeButton.Text = Singletons.StringTable.ReadString(8386);
					}
					Owner.removeButton.Visible = true;
					// At a finished status, an empty panel keeps the message over it. Otherwise
					// the label is hidden so the images show.
					if (Owner.ArtworkView.Items.Count < 1)
					{
						ShowMessage(Singletons.StringTable.ReadString(8421));
						return;
					}
					Owner.albumArtistLabel.Visible = false;
				}
			}

			/// <summary>
			/// The album artist label also serves as the artwork panel's status message, so it is
			/// raised above the panel.
			/// </summary>
			private void ShowMessage(string text)
			{
				Owner.albumArtistLabel.Text = text;
				Owner.albumArtistLabel.BringToFront();
				Owner.albumArtistLabel.Visible = true;
			}

			/// <summary>
			/// Orders items by their rank in Tag, ascending.
			/// </summary>
			private static int CompareByIndex(ImageListViewItem first, ImageListViewItem second)
			{
				int index = (int)first.Tag;
				return index.CompareTo((int)second.Tag);
			}
		}

		/// <summary>
		/// Refresh empties both list views and then passes the form and the Refreshing flag to the
		/// shared dispose routine.
		/// </summary>
		private sealed class DisposeState
		{
			public FormMain Owner;
			public bool Refreshing;

			public void Refresh()
			{
				Owner.albumListView.ClearObjects();
				Owner.songListView2.ClearObjects();
				Singletons.DisposeForm.DisposeBase(Owner, Refreshing);
			}
		}
	}
}
