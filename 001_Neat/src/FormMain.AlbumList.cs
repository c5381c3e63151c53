/*
 * Drives the album list view. InitializeAlbumList wires typed aspect and image getters, the
 * FormatCell handler and the shared fetchingOverlay decoration, then restores saved list state.
 * OnFormatCell restyles each row's year cell from three sources: the artwork fetch manager's
 * status, the album's fetcher and the album's lookup result. UpdateFetchStatus2 counts statuses
 * across every listed album to set the progress label, scan progress bar and action button.
 * InitializeAlbumList has to run before any cell is formatted, because OnFormatCell adds
 * fetchingOverlay.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BrightIdeasSoftware;
using Singletons;

namespace Neat
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// The steps run in order and later ones override earlier ones. If the album's fetcher is
        /// done, the fetching overlay is cleared. A finished lookup can then add a status
        /// decoration, and the first return reached decides the final colour. For example, with the
        /// lookup complete, status Waiting and no failure, the overlay is added and the cell turns
        /// gray and returns before StatusOkDecoration is added.
        /// </summary>
        private void OnFormatCell(object sender, FormatCellEventArgs e)
        {
            if (e.ColumnIndex == this.albumYearColumn.Index)
            {
                var album = (Album)e.Model;
                var artWorkStatus = artWorkFetchManager.GetStatus(album);

                if (artWorkStatus == ArtworkStatus.Waiting || artWorkStatus == ArtworkStatus.InProgress_Fetching)
                {
                    // There is one shared overlay instance, so this offset applies to every row it
                    // decorates.
                    fetchingOverlay.Offset = new Size(17, 0);
                    e.SubItem.Decorations.Add(fetchingOverlay);
                }
                else
                {
                    e.SubItem.Decorations.Clear();
                }

                ArtWorkFetcher worker = artWorkFetchManager.GetArtWorkFetcher(album);

                if (worker != null)
                {
                    // A finished fetcher replaces the cell text with a string-table entry. The
                    // lookup branch below may still add a decoration and change the colour.
                    if (worker.IsDone)
                    {
                        e.SubItem.Decorations.Clear();
                        e.SubItem.ForeColor = System.Drawing.Color.Gray;
                        e.SubItem.Font = new Font("Segoe UI", 8.25f, FontStyle.Bold);
                        e.SubItem.Text = StringTable.ReadString(8317);
                    }
                }

                if (album.IsLookupComplete)
                {
                    // A failed lookup takes precedence over any fetch status.
                    if (album.FreshlyFetchedArtwork == FreshlyFetchedArtworkStatus.FreshlyFetched_FailedLookup)
                    {
                        e.SubItem.Decorations.Add(StatusFailedDecoration);
                        e.SubItem.ForeColor = System.Drawing.Color.Black;
                        e.SubItem.Font = new Font("Segoe UI", 8.25f, FontStyle.Bold);
                        return;
                    }

                    switch (artWorkStatus)
                    {
                        case ArtworkStatus.Waiting:
                        case ArtworkStatus.InProgress_Fetching:
                            e.SubItem.ForeColor = System.Drawing.Color.Gray;
                            e.SubItem.Font = new Font("Segoe UI", 8.25f, FontStyle.Bold);
                            return;
                    }

                    e.SubItem.Decorations.Add(StatusOkDecoration);
                    e.SubItem.ForeColor = System.Drawing.Color.Black;
                    e.SubItem.Font = new Font("Segoe UI", 8.25f, FontStyle.Bold);
                    return;
                }

                // When the lookup is incomplete, the cell stays gray with no status decoration.
                e.SubItem.ForeColor = System.Drawing.Color.Gray;
                e.SubItem.Font = new Font("Segoe UI", 8.25f, FontStyle.Bold);
            }
        }

        private Album GetSelectedAlbum()
        {
            // Returns null when zero or several rows are selected, and also when the selected
            // object is not an Album.
            if (this.albumListView.SelectedIndices.Count == 1)
            {
                var o = albumListView.SelectedObject as Album;
                return o;
            }
            return null;

        }

        private void InitializeAlbumList()
        {
            albumListView2 = new TypedObjectListView<Album>(albumListView);
            albumListView2.GenerateAspectGetters();
            albumListView.SmallImageList = iconImageList;
            albumListView.ShowGroups = true;
            albumListView.FormatCell += OnFormatCell;

            // Requires iconImageList to hold at least two images.
            fetchingOverlay = new ImageDecoration(iconImageList.Images[1], 255, ContentAlignment.MiddleLeft);

            albumNameColumn.ImageGetter = GetAlbumKey;
            albumYearColumn.AspectGetter = GetAlbumArtworkOrNull;
            albumTrackCountColumn.AspectGetter = GetAlbumSizeLabel;
            albumTrackCountColumn.ImageGetter = GetAlbumCategoryKey;

            // State is restored only when it was saved. The display indices below are set
            // afterwards, so this fixed column order replaces any restored order.
            byte[] state = new FormSettings(this).AlbumListState;
            if (state != null)
            {
                albumListView.RestoreState(state);
            }

            albumNameColumn.DisplayIndex = 0;
            albumArtistColumn.DisplayIndex = 1;
            albumYearColumn.DisplayIndex = 2;
            albumTrackCountColumn.DisplayIndex = 3;
            pathColumnAlbum.DisplayIndex = 4;
        }

        private void OnMessageListLoaded(object sender, EventArgs e)
        {
            // Resets the song list to empty, shows the table message and turns on filtering.
            songListView2.EmptyListMsg = StringTable.ReadString(8342);
            songListView2.ClearObjects();
            songListView2.UseFiltering = true;
        }

        private void UpdateFetchStatus2()
        {
            var albumspending = new List<Album>();
            // Every row is cast to Album, so a row of any other type throws InvalidCastException.
            foreach (object row in albumListView.Objects)
            {
                albumspending.Add((Album)row);
            }

            int amountFetchedInOtherState = 0;
            int amountFetchedUnsuccessfully = 0;

            // Any status other than Waiting or InProgress_Fetching counts toward
            // amountFetchedUnsuccessfully. For example, statuses Waiting, X and Y give counts of 1
            // and 2, so the progress bar shows and the button is enabled.
            foreach (var album in albumspending)
            {
                var status = artWorkFetchManager.GetStatus(album);

                switch (status)
                {
                    case ArtworkStatus.Waiting:
                    case ArtworkStatus.InProgress_Fetching:
                        amountFetchedInOtherState++;
                        continue;
                }

                amountFetchedUnsuccessfully++;
            }

            // The label shows the number of selected rows, not the counts above.
            progressLabel.Text = Convert.ToString(albumListView.SelectedIndices.Count) + StringTable.ReadString(8221);
            progressLabel.Visible = true;
            ScanProgress.Visible = (amountFetchedInOtherState > 0);
            actionButton.Visible = true;

            if (amountFetchedUnsuccessfully > 0)
            {
                actionButton.Enabled = true;
                actionButton.Text = StringTable.ReadString(8357);
                return;
            }

            // Both exits set the same text; only Enabled differs.
            actionButton.Enabled = false;
            actionButton.Text = StringTable.ReadString(8357);
        }
    }
}
