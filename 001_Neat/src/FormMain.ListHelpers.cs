/*
 * Supplies the per-row callbacks for the song and album list views (image keys, metadata text,
 * pending-fetch checks, labels and category keys), plus predicates and comparers that rank artwork
 * candidates by name, score, size and order. The song callbacks look up each song's metadata and
 * branch on its status, and the album callbacks read the artwork fetch manager or the album's
 * category. The file also switches the form into an emptied state when the chosen library
 * application is not iTunes. Network changes are marshalled onto the UI thread before any status
 * or form refresh.
 */
using System;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Manina.Windows.Forms;
using Neat.Properties;
using Singletons;

namespace Neat
{
    public partial class FormMain : Form
    {
        #region Control events: SongList

        /// <summary>
        /// Returns the song's persistentId only when it is non-empty and the song list's image list
        /// holds a thumbnail under it; any other song gets the shared select-all resource string as
        /// its key.
        /// </summary>
        private object GetITunesSongKey(object obj)
        {
            var song = obj as ITunesSong;

            if (!string.IsNullOrEmpty(song.persistentId))
                if (songListView2.SmallImageList.Images.ContainsKey(song.persistentId))
                    return song.persistentId;
            return Resources.Checkboxes_selectAll;
        }

        private object GetSongMetaData(object obj)
        {
            return GetMetaDataString(GetMetaData((Song)obj));
        }

        /// <summary>
        /// A song with no metadata yet counts as not pending; only Waiting or InProgress_Fetching
        /// return true.
        /// </summary>
        private bool IsSongFetchPending(object obj)
        {
            var metaData = GetMetaData((Song)obj);
            if (metaData != null)
                return metaData.Status == MetaDataStatus.InProgress_Fetching || metaData.Status == MetaDataStatus.Waiting;
            return false;
        }

        private bool NeedsMetaDataFetch(Song s)
        {
            var data = GetMetaData(s);
            // Missing metadata is treated as None, so it still needs a fetch; only Accepted or
            // Rejected end the need.
            var status = data == null ? MetaDataStatus.None : data.Status;
            return status != MetaDataStatus.Accepted && status != MetaDataStatus.Rejected;
        }

        private void UpdateImportButton()
        {
            // Enabled only when exactly one row is selected: zero or two selected rows both
            // disable import.
            var anyRows = songListView2.SelectedObjects.Count == 1;
            importButton.Enabled = anyRows;
        }
        #endregion

        #region Library source

        private void ResetITunesView()
        {
            // The exit-offer flag is cleared on every call, even when the library application is
            // iTunes and nothing else runs.
            IsExitOfferPending = false;
            // Everything below runs only for a library application other than iTunes. It warns,
            // closes the form, empties both list views, disposes the library and both fetch
            // managers, then recomputes buttons and counts.
            if (preferences.LibraryApplication != LibraryApplication.ITunes)
            {
                DialogResult result = MessageBox.Show(this, Resources.Message_unsupportedLibsource,
                   Resources.Application_name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Close();
                songListView2.ClearObjects();
                albumListView.ClearObjects();
                songListView2.SetObjects(null);
                albumListView.SetObjects(null);

                if (library != null)
                    library.Dispose();

                if (metaDataFetchManager != null)
                    metaDataFetchManager.Dispose();

                if (artWorkFetchManager != null)
                    artWorkFetchManager.Dispose();

                // Fetch is enabled when either the library or the metadata fetch manager reports
                // empty.
                fetchButton.Enabled = (library.IsEmpty || metaDataFetchManager.IsEmpty);
                exportMenuItem.Enabled = !library.IsEmpty;
                // Resume requires the artwork manager to both have albums and not be empty.
                resumeButton.Enabled = artWorkFetchManager.HasAlbums && !artWorkFetchManager.IsEmpty;
                UpdateFetchStatus();
                UpdateFetchStatus();
                UpdateItemCounts();
            }
        }
        #endregion

        #region Artwork candidates

        /// <summary>
        /// True only while the album's artwork is Waiting or InProgress_Fetching.
        /// </summary>
        private bool IsArtworkPending(object obj)
        {
            ArtworkStatus status = artWorkFetchManager.GetArtworkStatus((Album)obj);
            return status == ArtworkStatus.Waiting || status == ArtworkStatus.InProgress_Fetching;
        }

        /// <summary>
        /// Sorts by Score descending, then Order ascending. For example, scores 95 and 80 put 95
        /// first, and two items scoring 70 with orders 3 and 1 put order 1 first.
        /// </summary>
        private static int CompareByScoreThenOrder(SortFilterItem x, SortFilterItem y)
        {
            int result = y.Score.CompareTo(x.Score);
            if (result != 0)
                return result;
            return x.Order.CompareTo(y.Order);
        }

        private static bool IsHighScoreMatch(SortFilterItem item)
        {
            // The score must be strictly above 90, so an item scoring exactly 90 fails.
            return item.Name == StringTable.GetString(5237) && item.Score > 90;
        }

        private static int CompareByOrder(SortFilterItem x, SortFilterItem y)
        {
            return x.Order.CompareTo(y.Order);
        }

        private static bool IsLargeArtwork(SortFilterItem item)
        {
            // Either dimension over 400 is enough: 500x200 qualifies if the name matches, and
            // 400x400 does not.
            if (item.Dimensions.Width > 400 || item.Dimensions.Height > 400)
                return item.Name == StringTable.GetString(4809);
            return false;
        }

        private static bool IsKeywordMatch(SortFilterItem item)
        {
            return item.Name == StringTable.GetString(5237);
        }

        private static bool IsAlternateKeywordMatch(SortFilterItem item)
        {
            return item.Name == StringTable.GetString(4809);
        }

        private static int CompareByOrderOnly(SortFilterItem x, SortFilterItem y)
        {
            return x.Order.CompareTo(y.Order);
        }

        private static bool IsMediumArtwork(SortFilterItem item)
        {
            // Same test as IsLargeArtwork with a 300 limit, so every item that passes the large
            // test also passes this one.
            if (item.Dimensions.Width > 300 || item.Dimensions.Height > 300)
                return item.Name == StringTable.GetString(4809);
            return false;
        }

        private static int CompareByScoreThenOrderWide(SortFilterItem x, SortFilterItem y)
        {
            int result = y.Score.CompareTo(x.Score);
            if (result != 0)
                return result;
            return x.Order.CompareTo(y.Order);
        }

        private static bool IsHighScoreMatchFallback(SortFilterItem item)
        {
            return item.Name == StringTable.GetString(5237) && item.Score > 90;
        }

        private static bool IsKeywordMatchFallback(SortFilterItem item)
        {
            return item.Name == StringTable.GetString(4809);
        }

        private static bool IsNameKeywordFallback(SortFilterItem item)
        {
            return item.Name == StringTable.GetString(5237);
        }
        #endregion

        #region Control events: AlbumList

        /// <summary>
        /// Works like the song key: the album name is used only when it is non-empty and has an
        /// image in the album list's image list, and otherwise the shared select-all string is
        /// used.
        /// </summary>
        private object GetAlbumKey(object obj)
        {
            Album album = obj as Album;
            if (!string.IsNullOrEmpty(album.AlbumName))
            {
                if (albumListView.SmallImageList.Images.ContainsKey(album.AlbumName))
                    return album.AlbumName;
            }
            return Resources.Checkboxes_selectAll;
        }

        private static object GetAlbumArtworkOrNull(object obj)
        {
            Album album = (Album)obj;
            // Returns the boxed image count when the artwork flag is set, even if the count is 0,
            // or when the count is non-zero. Null comes back only when there is no flag and the
            // count is zero.
            if (album.HasAlbumArtwork)
                return album.NumImages;
            else if (album.NumImages != 0)
                return album.NumImages;
            return null;
        }

        private static object GetAlbumSizeLabel(object obj)
        {
            Album album = (Album)obj;
            // Three known categories each map to their own label, and any other category,
            // including null, gets the last label.
            if (album.Category == StringTable.GetString(4206))
                return StringTable.GetString(17338);
            if (album.Category == StringTable.GetString(4230))
                return StringTable.GetString(8086);
            if (album.Category == StringTable.GetString(4223))
                return StringTable.GetString(17355);
            return StringTable.GetString(17378);
        }

        /// <summary>
        /// Returns the matched category string for the three known categories and a boxed int -1
        /// otherwise, so callers receive either a string or an int.
        /// </summary>
        private static object GetAlbumCategoryKey(object obj)
        {
            Album album = (Album)obj;
            if (album.Category == StringTable.GetString(4206))
                return StringTable.GetString(4206);
            if (album.Category == StringTable.GetString(4230))
                return StringTable.GetString(4230);
            if (album.Category == StringTable.GetString(4223))
                return StringTable.GetString(4223);
            return -1;
        }

        /// <summary>
        /// Both comparers order items by the rank ArrangeItemsWithSizes wrote into Tag.
        /// </summary>
        private static int CompareItemsByValue(ImageListViewItem x, ImageListViewItem y)
        {
            // Tag must hold a boxed int: a null Tag throws NullReferenceException, and any other
            // type throws InvalidCastException.
            int index = (int)x.Tag;
            return index.CompareTo((int)y.Tag);
        }

        private static int CompareItemsByRank(ImageListViewItem x, ImageListViewItem y)
        {
            int index = (int)x.Tag;
            return index.CompareTo((int)y.Tag);
        }
        #endregion

        #region Network

        /// <summary>
        /// NetworkChange raises this event off the UI thread. BeginInvoke queues the refresh on the
        /// form's thread and returns without waiting for it.
        /// </summary>
        private void OnNetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            IAsyncResult result = BeginInvoke(new MethodInvoker(RefreshOnMainThread));
        }

        private void RefreshOnMainThread()
        {
            UpdateConnectionStatus();
            // The reload message appears only when trial mode and the full-version flag are both
            // set. Refresh repaints the form in every case.
            if (IsTrialMode)
            {
                if (isFullVersion)
                    MessageBox.Show(this, Resources.Update_Pre_Reload);
            }
            Refresh();
        }
        #endregion

        /// <summary>
        /// Holds one candidate's values for the name, score, size and order checks above, which
        /// read its fields directly.
        /// </summary>
        private class SortFilterItem
        {
            public int Id;
            public string Name;
            public int Order;
            public int Score;
            public Size Dimensions;

            /// <summary>
            /// Stores the arguments unchanged and does no validation, so Name may be null and Score
            /// or Order may have any value.
            /// </summary>
            public SortFilterItem(int id, string name, int order, int score, Size dimensions)
            {
                Id = id;
                Name = name;
                Order = order;
                Score = score;
                Dimensions = dimensions;
            }
        }

        private sealed partial class FetchContext
        {
            /// <summary>
            /// Groups a song's metadata, its fetch status, the song itself and the owning form into
            /// one object.
            /// </summary>
            public MetaData Details;
            public MetaDataStatus FetchStatus;
            public Song CurrentSong;
            public FormMain Owner;
        }
    }
}
