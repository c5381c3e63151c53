/*
 * Responds to selection changes in the album list by updating the side panel: labels, the remove
 * button, the large art picture and the ArtworkView thumbnail strip. With one album selected, it
 * starts a background ThumbnailLoader for that album's fetched art, replacing any earlier request
 * still running in the shared artworkRequest field. It then fills ArtworkView according to the
 * album's artwork fetch status: from album.FetchedAlbumArtTEMP while fetching, or from matching
 * files in the cover folder once finished. PendingIndex is shared state that stops the same single
 * selection from being rebuilt twice in a row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Manina.Windows.Forms;
using Singletons;

namespace Neat
{
	public partial class FormMain : Form
	{
		private void OnAlbumSelectionChanged(object sender, EventArgs e)
		{
			// Any selection, single or multiple, hides the version, link and banner controls; with
			// nothing selected they are left as they were.
			UpdateItemCounts();
			bool singleSelected = albumListView.SelectedItems.Count == 1;
			bool noneSelected = albumListView.SelectedItems.Count == 0;
			bool multipleSelected = albumListView.SelectedItems.Count > 1;
			if (singleSelected || multipleSelected)
			{
				versionLabel.Visible = false;
				SecondLinkLabel.Visible = false;
				logoBannerPictureBox.Visible = false;
			}
			// Only a multi-selection refreshes fetch status here; with zero or one album the
			// action button and scan progress are hidden.
			if (multipleSelected)
			{
				UpdateFetchStatus2();
			}
			else
			{
				actionButton.Visible = false;
				ScanProgress.Visible = false;
				progressLabel.Visible = false;
			}
			// With zero or several albums there is no single album to describe, so details and
			// thumbnails are cleared. An empty selection leaves the picture blank, while several
			// albums show PauseImage stretched.
			if (!singleSelected)
			{
				if (noneSelected)
				{
					albumArtPictureBox.Padding = new Padding(0);
					albumArtPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
					albumArtPictureBox.Image = null;
				}
				else
				{
					albumArtPictureBox.Padding = new Padding(0);
					albumArtPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
					albumArtPictureBox.Image = PauseImage;
				}
				sampleRateLabel.Text = "";
				bitrateLabel.Text = "";
				artworkInfoLabel.Text = "";
				ArtworkView.Items.Clear();
				albumArtistLabel.Text = "";
				albumArtistLabel.BringToFront();
				albumArtistLabel.Visible = false;
				ExportProgress.Visible = false;
				removeButton.Visible = false;
				// Records the current index so that a later single selection is compared against
				// it at the check below.
				PendingIndex = albumListView.SelectedIndex;
				return;
			}
			// Skips the rebuild when the selected index has not changed. Example: selecting row 4
			// stores 4, so another event with row 4 still selected returns here.
			if (albumListView.SelectedIndex == PendingIndex)
			{
				return;
			}
			PendingIndex = albumListView.SelectedIndex;
			Album album = albumListView.SelectedObject as Album;
			// The remove button's caption depends on whether the album has any fetched art; this
			// same choice is repeated in the later branches.
			if (StaticResourcesAndUtilities.GetNumFetchedAlbumArt(album) > 0)
			{
				removeButton.Text = StringTable.ReadString(8386);
			}
			else
			{
				removeButton.Text = StringTable.ReadString(8357);
			}
			removeButton.Visible = true;
			albumArtPictureBox.Padding = new Padding(0);
			albumArtPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
			albumArtPictureBox.Image = HeaderImage;
			sampleRateLabel.Text = StaticResourcesAndUtilities.SanitizeString(album);
			bitrateLabel.Text = StaticResourcesAndUtilities.SanitizePath(album);
			artworkInfoLabel.Text = "";
			// A thumbnail load from an earlier selection that is still running is cancelled and
			// disposed before the field is replaced.
			if (artworkRequest != null)
			{
				if (artworkRequest.IsBusy)
				{
					artworkRequest.CancelAsync();
					artworkRequest.Dispose();
				}
			}
			string loc_path_to_fetched_art = StaticResourcesAndUtilities.GetFetchedAlbumArt(album);
			// Background loading starts only when a fetched art path exists and the selected
			// item's text equals the album title; otherwise FooterImage is shown.
			bool matchesSelection = string.Equals(albumListView.SelectedItem.Text, album.AlbumTitle);
			if (loc_path_to_fetched_art != null && matchesSelection)
			{
				artworkRequest = new ThumbnailLoader();
				artworkRequest.FilePath = loc_path_to_fetched_art;
				artworkRequest.ThumbWidth = 160;
				artworkRequest.ThumbHeight = 160;
				// Tags the request with the selected album object before it starts;
				// OnArtworkFetchCompleted2 receives the result.
				artworkRequest.SyncRoot = albumListView.SelectedObject;
				artworkRequest.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnArtworkFetchCompleted2);
				artworkRequest.DoWork += new DoWorkEventHandler(artworkRequest.LoadThumbnail);
				artworkRequest.WorkerSupportsCancellation = true;
				artworkRequest.RunWorkerAsync();
			}
			else
			{
				albumArtPictureBox.Padding = new Padding(0);
				albumArtPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
				albumArtPictureBox.Image = FooterImage;
			}
			ArtworkView.Items.Clear();
			ArtworkView.Items.Clear();
			// Without an artwork file name the thumbnail strip stays empty and the same message is
			// shown as when no cover files are found.
			string artworkName = StaticResourcesAndUtilities.GetArtworkFileName(album);
			if (string.IsNullOrEmpty(artworkName))
			{
				ExportProgress.Visible = false;
				if (StaticResourcesAndUtilities.GetNumFetchedAlbumArt(album) > 0)
				{
					removeButton.Text = StringTable.ReadString(8386);
				}
				else
				{
					removeButton.Text = StringTable.ReadString(8357);
				}
				removeButton.Visible = true;
				albumArtistLabel.Text = StringTable.ReadString(8421);
				albumArtistLabel.BringToFront();
				albumArtistLabel.Visible = true;
				return;
			}
			currentArtworkPath = artworkName;
			// The status picks the source for ArtworkView. Waiting shows only a message,
			// InProgress_Fetching lists the temporary fetched files, and NotFound or any Finished_
			// status lists cover-folder files. Any other status leaves the view empty.
			ArtworkStatus art_status = artWorkFetchManager.GetArtStatus(album);
			ArtWorkFetcher orAddArtWorkFetcher = artWorkFetchManager.GetOrAddArtWorkFetcher(album);
			if (art_status == ArtworkStatus.Waiting)
			{
				// The two Waiting messages differ only in whether the album's fetcher reports it
				// has started.
				if (orAddArtWorkFetcher != null && orAddArtWorkFetcher.HasStarted)
				{
					albumArtistLabel.Text = StringTable.ReadString(8317);
					albumArtistLabel.BringToFront();
					albumArtistLabel.Visible = true;
					ExportProgress.Visible = true;
					removeButton.Visible = false;
					return;
				}
				albumArtistLabel.Text = StringTable.ReadString(8446);
				albumArtistLabel.BringToFront();
				albumArtistLabel.Visible = true;
				ExportProgress.Visible = true;
				removeButton.Visible = false;
				return;
			}
			if (art_status == ArtworkStatus.InProgress_Fetching)
			{
				ExportProgress.Visible = true;
				removeButton.Visible = false;
				// Once any fetched files exist, the message label is hidden so the thumbnails are
				// visible; before that, the text depends on HasStarted.
				if (album.FetchedAlbumArtTEMP.Count > 0)
				{
					albumArtistLabel.Visible = false;
				}
				else if (orAddArtWorkFetcher != null && orAddArtWorkFetcher.HasStarted)
				{
					albumArtistLabel.Text = StringTable.ReadString(8317);
					albumArtistLabel.BringToFront();
					albumArtistLabel.Visible = true;
				}
				else
				{
					albumArtistLabel.Text = StringTable.ReadString(8483);
					albumArtistLabel.BringToFront();
					albumArtistLabel.Visible = true;
				}
				List<ImageListViewItem> list = new List<ImageListViewItem>();
				foreach (string fetchedPath in album.FetchedAlbumArtTEMP)
				{
					list.Add(new ImageListViewItem(fetchedPath));
				}
				Dictionary<ImageListViewItem, Size> sizes = new Dictionary<ImageListViewItem, Size>();
				foreach (ImageListViewItem item in list)
				{
					// Sizes default to 0 x 0 when a file cannot be opened or decoded, because the
					// exception is swallowed. The tooltip then reads 0, the separator string and
					// 0.
					int width = 0;
					int height = 0;
					try
					{
						// The share flags allow other handles to keep the file open for reading,
						// writing or deletion while its dimensions are read. The image is loaded
						// without embedded colour management or data validation.
						using (FileStream fileStream = File.Open(item.FileName, FileMode.Open, FileAccess.Read, FileShare.Delete | FileShare.Read | FileShare.Write))
						{
							using (Image image = Image.FromStream(fileStream, false, false))
							{
								width = image.Width;
								height = image.Height;
							}
							fileStream.Close();
						}
					}
					catch (Exception)
					{
					}
					sizes[item] = new Size(width, height);
					item.Tooltip = string.Concat(sizes[item].Width, StringTable.ReadString(8510), sizes[item].Height);
				}
				// Sizes must all be measured before ArrangeItemsWithSizes runs, and the list is
				// sorted afterwards.
				ArrangeItemsWithSizes(list, sizes);
				list.Sort(new Comparison<ImageListViewItem>(CompareItemsByValue));
				foreach (ImageListViewItem imageListViewItem in list)
				{
					// An item whose Index lies outside 0..Count is appended; otherwise it is
					// inserted at that position. Example: with 3 items present, Index 5 appends,
					// while Index 1 inserts before the current second item.
					if (imageListViewItem.Index < 0 || imageListViewItem.Index > ArtworkView.Items.Count)
					{
						ArtworkView.Items.Add(imageListViewItem);
					}
					else
					{
						ArtworkView.Items.Insert(imageListViewItem.Index, imageListViewItem);
					}
				}
			}
			else if (art_status == ArtworkStatus.NotFound || art_status == ArtworkStatus.Finished_Done || art_status == ArtworkStatus.Finished_Failed || art_status == ArtworkStatus.Finished_Cancelled)
			{
				FileInfo[] files = null;
				try
				{
					string currentCoverFolder = StaticResourcesAndUtilities.GetCurrentCoverFolder();
					// The search pattern is the artwork name followed by a string-table suffix. If
					// the folder lookup throws, files stays null and is treated like an empty
					// result.
					files = new DirectoryInfo(currentCoverFolder).GetFiles(string.Concat(artworkName, StringTable.ReadString(8517)));
				}
				catch (Exception)
				{
				}
				ExportProgress.Visible = false;
				if (StaticResourcesAndUtilities.GetNumFetchedAlbumArt(album) > 0)
				{
					removeButton.Text = StringTable.ReadString(8386);
				}
				else
				{
					removeButton.Text = StringTable.ReadString(8357);
				}
				removeButton.Visible = true;
				if (files == null || files.Length == 0)
				{
					albumArtistLabel.Text = StringTable.ReadString(8421);
					albumArtistLabel.BringToFront();
					albumArtistLabel.Visible = true;
					return;
				}
				albumArtistLabel.Visible = false;
				List<ImageListViewItem> list = new List<ImageListViewItem>();
				foreach (FileInfo fileInfo in files)
				{
					list.Add(new ImageListViewItem(fileInfo.FullName));
				}
				Dictionary<ImageListViewItem, Size> sizes = new Dictionary<ImageListViewItem, Size>();
				foreach (ImageListViewItem item in list)
				{
					int width = 0;
					int height = 0;
					try
					{
						using (FileStream fileStream = File.Open(item.FileName, FileMode.Open, FileAccess.Read, FileShare.Delete | FileShare.Read | FileShare.Write))
						{
							using (Image image = Image.FromStream(fileStream, false, false))
							{
								width = image.Width;
								height = image.Height;
							}
							fileStream.Close();
						}
					}
					catch (Exception)
					{
					}
					sizes[item] = new Size(width, height);
					item.Tooltip = string.Concat(sizes[item].Width, StringTable.ReadString(8510), sizes[item].Height);
				}
				ArrangeItemsWithSizes(list, sizes);
				// Finished results are ordered with CompareItemsByRank, whereas the in-progress
				// branch uses CompareItemsByValue.
				list.Sort(new Comparison<ImageListViewItem>(CompareItemsByRank));
				foreach (ImageListViewItem imageListViewItem in list)
				{
					if (imageListViewItem.Index < 0 || imageListViewItem.Index > ArtworkView.Items.Count)
					{
						ArtworkView.Items.Add(imageListViewItem);
					}
					else
					{
						ArtworkView.Items.Insert(imageListViewItem.Index, imageListViewItem);
					}
				}
			}
		}
	}
}
