using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Neat.Properties;
using Singletons;

namespace Neat
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Applies the result of a finished ThumbnailLoader. A cancelled run is ignored. So is a
        /// run whose SyncRoot is no longer the selected album, so a slow, earlier fetch can't
        /// replace the picture of an album selected after it.
        /// </summary>
        private void OnArtworkFetchCompleted2(object sender,
            System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                return;
            }

            // Processes pending window messages before the selection is compared, so the check
            // sees the selection as it stands after any queued clicks.
            Application.DoEvents();
            var task = sender as ThumbnailLoader;
            // This is a reference comparison with albumListView.SelectedObject. With nothing
            // selected, the check fails and the result is dropped.
            if (task.SyncRoot != albumListView.SelectedObject)
            {
                return;
            }

            albumArtPictureBox.Padding = new Padding(0);
            albumArtPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            albumArtPictureBox.Image = task.Thumbnail;
            var artWorkSize = task.ThumbnailSize;
            // Shows the thumbnail's pixel size; for example, a 600 by 600 thumbnail gives "600 x
            // 600".
            artworkInfoLabel.Text = string.Concat(artWorkSize.Width, " x ", artWorkSize.Height);
        }

        /// <summary>
        /// Queues the single selected album for artwork fetching. With no selection it does
        /// nothing.
        /// </summary>
        private void OnAlbumSelectionChanged2(object sender, EventArgs e)
        {
            var album = (Album) albumListView.SelectedObject;
            if (album == null)
            {
                return;
            }

            // An album already Waiting or InProgress_Fetching is left alone, so selecting it again
            // adds no second task.
            var status = artWorkFetchManager.GetStatus(album);
            if (status == ArtworkStatus.Waiting ||
                status == ArtworkStatus.InProgress_Fetching)
            {
                return;
            }

            // When IsTrialMode is false, a tooltip titled by string 6857 appears by the second tab
            // for 2000 ms, and nothing is queued. Fetching continues only when IsTrialMode is
            // true.
            if (!IsTrialMode)
            {
                var cursorPosition = Cursor.Position;
                var tabOrigin = PointToClient(mainTabControl.TabPages[1].Location);
                // Subtracts the tab's origin, converted by PointToClient, from the screen cursor
                // position. For example, cursor (300,200) and origin (100,50) give (200,150), so
                // the tooltip shows at (210,144) after the shifts below.
                var offset = new Point(cursorPosition.X - tabOrigin.X,
                    cursorPosition.Y - tabOrigin.Y);
                TabToolTip.ToolTipTitle = StringTable.GetString(6857);
                TabToolTip.Show(Resources.fetching_artwork, mainTabControl.TabPages[1],
                    new Point(offset.X + 10, offset.Y - 6), 2000);
                return;
            }

            // Run starts only when the manager reports IsCommandAvailable; otherwise the task
            // stays in its list.
            artWorkFetchManager.UpdateTaskList(album);
            if (artWorkFetchManager.IsCommandAvailable())
            {
                artWorkFetchManager.Run();
            }
        }

        /// <summary>
        /// Does the same as the single-selection handler, but for every selected album at once.
        /// Each selected object is cast to Album, which throws if any item is of another type.
        /// </summary>
        private void OnSelectedAlbumsChanged(object sender, EventArgs e)
        {
            var selectedAlbums = new List<Album>();
            foreach (var item in albumListView.SelectedObjects)
            {
                var album = (Album) item;
                selectedAlbums.Add(album);
            }

            if (selectedAlbums.Count == 0)
            {
                return;
            }

            if (!IsTrialMode)
            {
                var cursorPosition = Cursor.Position;
                var tabOrigin = PointToClient(mainTabControl.TabPages[1].Location);
                var offset = new Point(cursorPosition.X - tabOrigin.X,
                    cursorPosition.Y - tabOrigin.Y);
                TabToolTip.ToolTipTitle = StringTable.GetString(6857);
                TabToolTip.Show(Resources.fetching_artwork, mainTabControl.TabPages[1],
                    new Point(offset.X + 10, offset.Y - 6), 2000);
                return;
            }

            artWorkFetchManager.UpdateTaskList(selectedAlbums);
            if (artWorkFetchManager.IsCommandAvailable())
            {
                artWorkFetchManager.Run();
            }
        }

        /// <summary>
        /// Follows the same flow for albumListView2, passing its SelectedObjects collection
        /// straight to UpdateTaskList without copying it.
        /// </summary>
        private void OnTypedAlbumListChanged(object sender, EventArgs e)
        {
            var selectedAlbums = albumListView2.SelectedObjects;
            if (selectedAlbums.Count == 0)
            {
                return;
            }

            if (!IsTrialMode)
            {
                var cursorPosition = Cursor.Position;
                var tabOrigin = PointToClient(mainTabControl.TabPages[1].Location);
                var offset = new Point(cursorPosition.X - tabOrigin.X,
                    cursorPosition.Y - tabOrigin.Y);
                TabToolTip.ToolTipTitle = StringTable.GetString(6857);
                TabToolTip.Show(Resources.fetching_artwork, mainTabControl.TabPages[1],
                    new Point(offset.X + 10, offset.Y - 6), 2000);
                return;
            }

            artWorkFetchManager.UpdateTaskList(selectedAlbums);
            if (artWorkFetchManager.IsCommandAvailable())
            {
                artWorkFetchManager.Run();
            }
        }

        private void OnFetchArtworkClicked(object sender,
            Manina.Windows.Forms.ItemClickEventArgs e)
        {
            int daysLeft;
            if (!isFullVersion)
            {
                // For example, a page size of 50 with 50 albums already saved gives 0, which
                // shows the buy dialog and stops here.
                daysLeft = pageSize - preferences.TrailNumSavedArtwork;
                if (daysLeft <= 0)
                {
                    var buyNowForm = new FormBuyNow("Your 21 days trial ended!");
                    buyNowForm.ShowDialog();
                    return;
                }
            }

            // Any artworkRequest still busy is cancelled and disposed before new work starts. One
            // that is not busy is left untouched.
            if (artworkRequest != null)
            {
                if (artworkRequest.IsBusy)
                {
                    artworkRequest.CancelAsync();
                    artworkRequest.Dispose();
                }
            }

            // Only items whose thumbnail is already in the cache go on to build artwork.
            if (e.Item.ThumbnailCacheState != Manina.Windows.Forms.CacheState.Cached)
            {
                return;
            }

            var hasItems = albumListView.SelectedIndices.Count > 0;
            // Exactly one selected album is required; hasSelectedItems alone already implies
            // hasItems.
            var hasSelectedItems = albumListView.SelectedIndices.Count == 1;
            if (!hasSelectedItems || !hasItems)
            {
                return;
            }

            var album = albumListView.SelectedObject as Album;
            var albumImageFolderPath = album.FolderPath;
            // Clicking the album whose folder already matches currentArtworkPath starts nothing
            // new.
            if (currentArtworkPath == albumImageFolderPath)
            {
                return;
            }

            if (string.IsNullOrEmpty(albumImageFolderPath))
            {
                return;
            }

            // Disables the details panel and shows progress UI before the worker runs. DoEvents
            // lets these changes paint before the file is read.
            detailsPanel.Enabled = false;
            albumProgressBar.Visible = true;
            MetadataProgress.Visible = true;
            logoBox.Visible = true;
            albumArtPictureBox.Padding = new Padding(0);
            albumArtPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            albumArtPictureBox.Image = PlayImage;
            statusLabel.Text = Resources._null;
            statusLabel.Visible = true;
            Application.DoEvents();
            albumArtWorker = new AlbumArtWorker();
            try
            {
                // The share flags let other processes keep writing, renaming or deleting the file
                // while it is open here.
                var imageStream = new FileStream(e.Item.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
                // A copy, since the image read from the stream needs it open and it is closed below.
                var image = new Bitmap(Image.FromStream(imageStream));
                albumArtWorker.CoverArt = image;
                imageStream.Close();
            }
            catch (Exception)
            {
                // If the file can't be opened or decoded, the cached thumbnail is used as the
                // cover instead.
                albumArtWorker.CoverArt = e.Item.ThumbnailImage;
            }

            albumArtWorker.MediaFolder = e.Item.FileName;
            albumArtWorker.Caption = albumImageFolderPath;
            albumArtWorker.Album = album;
            // All handlers are attached before RunWorkerAsync, so no progress or completion event
            // is raised without a listener. BuildAlbumThumbnails runs on a background thread
            // through DoWork.
            albumArtWorker.WorkerReportsProgress = true;
            albumArtWorker.ProgressChanged += OnArtworkFetchProgressChanged;
            albumArtWorker.RunWorkerCompleted += OnAlbumArtWorkerCompleted;
            albumArtWorker.DoWork += albumArtWorker.BuildAlbumThumbnails;
            albumArtWorker.WorkerSupportsCancellation = true;
            albumArtWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Mirrors worker progress into the status label and progress bar. It skips updates once
        /// cancellation has been requested, and whenever IsExitOfferPending is false.
        /// </summary>
        private void OnArtworkFetchProgressChanged(object sender,
            System.ComponentModel.ProgressChangedEventArgs e)
        {
            if ((sender as AlbumArtWorker).CancellationPending)
            {
                return;
            }

            if (!IsExitOfferPending)
            {
                return;
            }

            // A UserState that is not a string leaves the label text null.
            statusLabel.Text = e.UserState as string;
            // ProgressPercentage must lie between the bar's Minimum and Maximum, or setting Value
            // throws ArgumentOutOfRangeException.
            albumProgressBar.Value = e.ProgressPercentage;
            logoBox.Refresh();
            Application.DoEvents();
        }
    }
}
