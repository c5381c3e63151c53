/*
 * Fills the album and song list views from the library according to the chosen combo-box entries,
 * runs a search box with placeholder text that drives a text filter on the song list, and collects
 * per-song metadata decisions. Background load and fetch events are passed to the UI thread with
 * BeginInvoke, using small invoker objects that carry the event args and this form. The search
 * filter keeps the last applied text in lastFolderPath so that repeated change events don't filter
 * again. A count of the selected songs' metadata states decides which action buttons are enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Singletons;

namespace Neat
{
    public partial class FormMain : Form
    {
        #region Private List Methods

        /// <summary>
        /// The branch is chosen by comparing SelectedIndex with the position of a string-table
        /// entry in the combo's Items. A selection that matches no entry, such as -1 when nothing
        /// is selected, clears the list.
        /// </summary>
        private void UpdateLibraryList()
        {
            // Selection is cleared first so that it does not carry over into the new set of
            // objects.
            albumListView.DeselectAll();

            if (library.IsLoading)  // songs are still being loaded
            {
                // The view is emptied and given a message, so it shows text instead of rows until
                // loading ends.
                albumListView.EmptyListMsg = StringTable.GetString(7969);
                albumListView.SetObjects(null);
            }
            else if (sortComboBox.SelectedIndex == sortComboBox.Items.IndexOf(StringTable.GetString(8044)))
            {
                albumListView.SetObjects(library.Albums);
            }
            else if (sortComboBox.SelectedIndex == sortComboBox.Items.IndexOf(StringTable.GetString(8051)))
            {
                albumListView.SetObjects(library.AlbumsMissingArtwork);
            }
            else if (sortComboBox.SelectedIndex == sortComboBox.Items.IndexOf(StringTable.GetString(8086)))
            {
                albumListView.SetObjects(library.AlbumsWithArtwork);
            }
            else
            {
                albumListView.SetObjects(null);
            }

            // Counts are refreshed after every branch, including the branches that empty the list.
            UpdateItemCounts();
        }

        #endregion

        #region Private UI Event Handlers

        /// <summary>
        /// Paired with SearchBoxLeave: entering removes the placeholder so typing doesn't append to
        /// it, and leaving with an empty box puts it back.
        /// </summary>
        private void SearchBoxEnter2(object sender, EventArgs e)
        {
            if (pathTextBox.Text == StringTable.GetString(7948))  // cue text is shown
            {
                pathTextBox.Text = string.Empty;
            }
        }

        private void SearchBoxLeave(object sender, EventArgs e)
        {
            if (pathTextBox.Text == string.Empty)  // nothing in it
            {
                pathTextBox.Text = StringTable.GetString(7948);
            }
        }

        private void OnLibraryChanged(object sender, EventArgs e)
        {
            ApplyLibraryFilter();
        }

        /// <summary>
        /// Placeholder text is drawn in regular style and real search text in bold.
        /// </summary>
        private void ApplySearchFilter(object sender, EventArgs e)
        {
            if (pathTextBox.Text == StringTable.GetString(7948))
                pathTextBox.Font = new Font(pathTextBox.Font, FontStyle.Regular);
            else
                pathTextBox.Font = new Font(pathTextBox.Font, FontStyle.Bold);

            string filterText;
            // The placeholder maps to an empty filter, so it never hides rows.
            if (pathTextBox.Text == StringTable.GetString(7948))
                filterText = string.Empty;
            else
                filterText = pathTextBox.Text;

            // Example: an empty box and the placeholder both give "", so restoring the placeholder
            // after clearing the box does not filter again.
            if (filterText == lastFolderPath)  // to prevent redundant filtering
            {
                lastFolderPath = filterText;
                return;
            }

            lastFolderPath = filterText;
            songListView2.DeselectAll();

            // The clear button is shown only while a real filter is active.
            if (string.IsNullOrEmpty(filterText))
                clearFilterButton.Visible = false;
            else
                clearFilterButton.Visible = true;

            ApplyTextFilter(songListView2, filterText, TextMatchFilter.MatchKind.Text);
            UpdateItemCounts();
        }

        /// <summary>
        /// Resets the box to its placeholder and hides the clear button directly.
        /// </summary>
        private void ClearSearch(object sender, EventArgs e)
        {
            pathTextBox.Text = StringTable.GetString(7948);
            clearFilterButton.Visible = false;
        }

        #endregion

        #region Other Miscellaneous Private Methods

        /// <summary>
        /// Works like UpdateLibraryList, but fills the song list and reads fieldComboBox.
        /// </summary>
        private void ApplyLibraryFilter()
        {
            songListView2.DeselectAll();

            if (library.IsLoading)  // songs are still being loaded
            {
                songListView2.EmptyListMsg = StringTable.GetString(7969);
                songListView2.SetObjects(null);
            }
            else if (fieldComboBox.SelectedIndex == fieldComboBox.Items.IndexOf(StringTable.GetString(8044)))
            {
                songListView2.SetObjects(library.List);
            }
            else if (fieldComboBox.SelectedIndex == fieldComboBox.Items.IndexOf(StringTable.GetString(8125)))
            {
                songListView2.SetObjects(library.SongsMissingArtwork);
            }
            else if (fieldComboBox.SelectedIndex == fieldComboBox.Items.IndexOf(StringTable.GetString(8172)))
            {
                // A new list is built on each call from the songs that match NeedsMetaDataFetch.
                List<Song> songs = library.List.FindAll(NeedsMetaDataFetch);
                songListView2.SetObjects(songs);
            }
            else
            {
                songListView2.SetObjects(null);
            }

            UpdateItemCounts();
        }

        /// <summary>
        /// Returns the persistent IDs of the songs whose metadata the user has decided on. Each key
        /// is cast to ITunesSong, so a key of any other type throws InvalidCastException.
        /// </summary>
        private List<string> GetDecidedSongIds()
        {
            List<string> listiTunesProcessedSongIDs = new List<string>();

            foreach (KeyValuePair<Song, MetaData> kv in mapMetaData)
            {
                if (kv.Value.metaResult != MetaDataStatus.Accepted  // art accepted by user
                    && kv.Value.metaResult != MetaDataStatus.Rejected)  // art rejected by user
                    continue;  // only handle accepted and rejected metadata

                listiTunesProcessedSongIDs.Add(((ITunesSong)kv.Key).persistentId);
            }

            return listiTunesProcessedSongIDs;
        }

        /// <summary>
        /// Replays saved decisions: for each stored ID, the first library song with that
        /// persistentId gets a new Accepted entry through UpdateHistoryView. IDs with no matching
        /// song are skipped.
        /// </summary>
        private void AutoMatchMetaData()
        {
            if (preferences.CheckedSongsMetadata == null)
                return;

            foreach (string persistentID in preferences.CheckedSongsMetadata)
            {
                Song found = library.List.Find(
                    (s) => (s as ITunesSong).persistentId == persistentID);

                if (found != null)
                {
                    MetaData metaData = new MetaData();
                    metaData.metaResult = MetaDataStatus.Accepted;
                    metaData.song = found;

                    UpdateHistoryView(metaData);
                }
            }
        }

        #endregion

        #region Event Handlers Metadata

        /// <summary>
        /// BeginInvoke queues the report on the form's thread and returns at once. The invoker
        /// keeps the args and the form until the queued call runs.
        /// </summary>
        private void OnFetchProgress(object sender, ProgressEventArgs e)
        {
            ProgressInvoker invoker = new ProgressInvoker();
            invoker.Args = e;
            invoker.Owner = this;
            BeginInvoke(new MethodInvoker(invoker.ReportProgress));
        }

        private void OnFetchCompleted(object sender, ProgressEventArgs e)
        {
            CompletionInvoker invoker = new CompletionInvoker();
            invoker.Args = e;
            invoker.Owner = this;
            BeginInvoke(new MethodInvoker(invoker.CompleteLoad));
        }

        /// <summary>
        /// UpdateImportButton is queued on the form's thread, not run on the caller's thread.
        /// </summary>
        private void RefreshLibraryAsync(object sender, EventArgs e)
        {
            BeginInvoke(new MethodInvoker(UpdateImportButton));
        }

        private void RefreshStatusAsync(object sender, EventArgs e)
        {
            BeginInvoke(new MethodInvoker(ResetITunesView));
        }

        /// <summary>
        /// Loading takes precedence: when the library is still loading, only the load is cancelled,
        /// and a running fetch continues.
        /// </summary>
        private void RefreshControlStates(object sender, EventArgs e)
        {
            if (displayedSongs != null)
                displayedSongs.Clear();

            if (library.IsLoading)
            {
                library.CancelLoading();
            }
            else if (metaDataFetchManager.IsBusy)
            {
                metaDataFetchManager.CancelAsync();
            }

            songListView2.DeselectAll();
            // IsBusy is read right after CancelAsync, so the button can stay disabled until the
            // fetch actually stops.
            fetchButton.Enabled = !metaDataFetchManager.IsBusy;
            exportMenuItem.Enabled = !library.IsLoading;
            UpdateFetchStatus();
            StatusToolTip.Hide(mainTabControl.TabPages[1]);
        }

        private void OnSongSelected(object sender, EventArgs e)
        {
            // The `as` cast gives null when the selected object is not a Song, and that null is
            // passed on.
            AddSongToLibrary(songListView2.SelectedObject as Song);
            browseButton.Enabled = true;
        }

        private void OnSongDeselected(object sender, EventArgs e)
        {
            SaveSongLibrary();
            browseButton.Enabled = false;
        }

        /// <summary>
        /// Sorts the selected songs into three groups: pending (Waiting or fetching), fetched
        /// (Success), and finished (decided, cancelled, failed, or with no metadata). A status in
        /// none of these groups is not counted.
        /// </summary>
        private void UpdateStatusSummary()
        {
            IList selectedSongs = songListView2.SelectedObjects;
            int pendingCount = 0;
            int fetchedCount = 0;
            int finishedCount = 0;

            foreach (Song song in selectedSongs)
            {
                MetaData metaData = GetMetaData(song);
                MetaDataStatus status;

                // A song with no metadata entry counts as None, which falls into the finished
                // group.
                if (metaData == null)
                    status = MetaDataStatus.None;
                else
                    status = metaData.metaResult;

                if (status == MetaDataStatus.Waiting || status == MetaDataStatus.InProgress_Fetching)
                {
                    pendingCount++;
                }
                else if (status == MetaDataStatus.Success)
                {
                    fetchedCount++;
                }
                else if (status == MetaDataStatus.Accepted
                    || status == MetaDataStatus.Rejected
                    || status == MetaDataStatus.None
                    || status == MetaDataStatus.Cancelled
                    || status == MetaDataStatus.Failed_NoData
                    || status == MetaDataStatus.Failed_Lookup
                    || status == MetaDataStatus.Failed_MissingFile
                    || status == MetaDataStatus.Failed)
                {
                    finishedCount++;
                }
            }

            // The text is the number of selected rows followed by a string-table suffix.
            elapsedLabel.Text = songListView2.SelectedIndices.Count + StringTable.GetString(8221);
            elapsedLabel.Visible = true;
            ArtworkProgress.Visible = (pendingCount > 0);

            nextButton.Visible = true;
            playButton.Visible = true;
            exportButton.Visible = true;

            // Example: selecting one Waiting song, one Success song and one song with no metadata
            // gives pending 1, fetched 1 and finished 1, so the progress bar shows and all three
            // buttons are enabled.
            nextButton.Enabled = (finishedCount > 0);
            playButton.Enabled = (fetchedCount > 0);
            exportButton.Enabled = (fetchedCount > 0);
        }

        #endregion
    }
}
