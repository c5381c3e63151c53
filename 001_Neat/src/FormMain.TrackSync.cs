/*
 * Applies fetched metadata (artist, album, genre, year) to songs in songListView2 and saves it
 * through ITunesCOMHelper.SaveMetaData, either for every selected song or for a single selected
 * one. Both handlers follow the same sequence: a free-edition quota check of
 * preferences.TrailNumSavedMetadata against FreeSongLimit, overwrite of non-empty fields, save,
 * rollback on failure, then a library reload that restores the album selection by name. Accepted
 * saves add to UsageStatistics in the full version or to the trial counter otherwise. Closing
 * warnings give a busy-save message priority over a nothing-accepted message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using Singletons;

namespace Neat
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Saves metadata for each selected song in list order, stopping early when the free quota
        /// runs out or a save reports the busy status.
        /// </summary>
        private void SyncSelectedTracks(object sender, EventArgs e)
        {
            // In the free edition, an exhausted quota shows the purchase dialog and returns before
            // any song is touched.
            if (!this.isFullVersion)
            {
                int remaining = FreeSongLimit - preferences.TrailNumSavedMetadata;
                if (remaining <= 0)
                {
                    FormBuyNow formBuyNow = new FormBuyNow(StringTable.ReadString(6959));
                    formBuyNow.ShowDialog();
                    return;
                }
            }

            bool
                noSelection = this.songListView2.SelectedIndices.Count == 0;

            bool
                iTunesBusy = false;
            // With nothing selected there is nothing to save and no message is shown.
            if (noSelection)
            {
                return;
            }
            IList selectedSongs = this.songListView2.SelectedObjects;
            bool validTrackCount=false;
            // The wait cursor is restored when the using block ends, including after an early
            // break from the loop.
            using (new WaitCursor()) {
                validTrackCount = false;
                bool anyAccepted = false;
                foreach (Song current in selectedSongs) {
                    if (!isFullVersion) {
                        // The limit is checked again for each song because every accepted save
                        // increments TrailNumSavedMetadata, so a free-edition batch stops partway
                        // once the count reaches FreeSongLimit; for example, with a limit of 10
                        // and 8 already used, only the first 2 selected songs are saved.
                        int remainingSongs = FreeSongLimit - preferences.TrailNumSavedMetadata;
                        if (remainingSongs <= 0) {
                            break;
                        }
                    }
                    MetaData metaData = this.GetMetaData(current);
                    MetaDataStatus status;
                    if (metaData == null) {
                        status = MetaDataStatus.None;
                    } else {
                        status = metaData.MetaDataStatus;
                    }
                    // Only metadata in the Success state is applied; songs with no metadata or
                    // another status are skipped but still scrolled into view.
                    if (status == MetaDataStatus.Success) {
                        // The current values are kept so the song can be rolled back if the save
                        // fails.
                        string                        currentArtistBeforeUpdate = current.Artist;
                        string                            currentAlbumBeforeUpdate = current.Album;
                        string                            currentGenreBeforeUpdate = current.Genre;
                        string                            currentYearBeforeUpdate = current.Year;
                        // Empty or null fetched fields leave the song's existing value in place,
                        // so a partial result changes only the fields it has.
                        if (!string.IsNullOrEmpty(metaData.Artist)) {
                            current.Artist = metaData.Artist;
                        }
                        if (!string.IsNullOrEmpty(metaData.Album)) {
                            current.Album = metaData.Album;
                        }
                        if (!string.IsNullOrEmpty(metaData.Genre)) {
                            current.Genre = metaData.Genre;
                        }
                        if (!string.IsNullOrEmpty(metaData.Year)) {
                            current.Year = metaData.Year;
                        }
                        // This is set as soon as a save is attempted, whether or not it succeeds,
                        // so the library is reloaded after the loop either way.
                        validTrackCount = true;
                        COMStatus iTunesCOMStatus;
                        ITunesCOMHelper.SaveMetaData(current,out iTunesCOMStatus);
                        // A successful save counts toward usage statistics in the full version, or
                        // toward the trial counter in the free edition.
                        if (iTunesCOMStatus == COMStatus.Success) {
                            if (this.isFullVersion) {
                                UsageStatistics.For(this).SongsUpdated = UsageStatistics.For(this).SongsUpdated + 1;
                            }
                            if (!this.isFullVersion) {
                                this.preferences.TrailNumSavedMetadata = this.preferences.TrailNumSavedMetadata + 1;
                                // The license state is applied again after each increment of the
                                // trial counter.
                                this.ApplyLicenseState(this.isFullVersion);
                            }
                            metaData.MetaDataStatus = MetaDataStatus.Accepted;
                            anyAccepted = true;
                        } else {
                            // On failure the in-memory song goes back to its earlier values, so
                            // the list does not show data that was never saved.
                            current.Artist = currentArtistBeforeUpdate;
                            current.Album = currentAlbumBeforeUpdate;
                            current.Genre = currentGenreBeforeUpdate;
                            current.Year = currentYearBeforeUpdate;
                            metaData.MetaDataStatus = MetaDataStatus.Failed;
                            this.songListView2.RefreshObject(current);
                            // A busy status ends the whole batch, so any songs after this one are
                            // left unsaved.
                            if (iTunesCOMStatus == COMStatus.ITunesBusyCOMException) {
                                iTunesBusy = true;
                                break;
                            }
                        }
                        this.songListView2.RefreshObject(current);
                    }
                    // Scrolls only when the song lies outside a nine-row window from TopItemIndex;
                    // for example, with TopItemIndex 20, a song at index 30 is past 28 and gets
                    // scrolled to, while one at index 25 does not.
                    if (this.songListView2.IndexOf(current) < this.songListView2.TopItemIndex || this.songListView2.IndexOf(current) > this.songListView2.TopItemIndex + 8) {
                        this.songListView2.EnsureVisible(this.songListView2.IndexOf(current));
                    }
                    // Lets the form repaint and handle input between songs during a long batch.
                    Application.DoEvents();
                }
                if (validTrackCount) {
                    // Album names are recorded before the reload because the reload rebuilds
                    // library.Albums, so the selection has to be matched again by Name.
                    List<string> albumNames = new List<string>();
                    IEnumerator enumerator = albumListView.SelectedObjects.GetEnumerator();
                    // This try/finally walks the enumerator and disposes it if it is disposable,
                    // the same cleanup a foreach loop does.
                    try {
                        while (enumerator.MoveNext()) {
                            var selectedAlbum = enumerator.Current;
                            albumNames.Add((selectedAlbum as Album).Name);
                        }
                    } finally {
                        var disposable = enumerator as System.IDisposable;
                        if (disposable != null) {
                            disposable.Dispose();
                        }
                    }
                    library.Load();
                    this.UpdateLibraryList();
                    List<Album> albums = new List<Album>();
                    string eachAlbumName = null;
                    foreach (string albumName in albumNames) {
                        eachAlbumName = albumName;
                        // Find runs at once on each pass, so the captured variable holds the
                        // current name when compared; albums that no longer exist after the reload
                        // drop out of the selection.
                        Album album = this.library.Albums.Find((Album candidate) => candidate.Name == eachAlbumName);
                        if (album != null) {
                            albums.Add(album);
                        }
                    }
                    this.albumListView.SelectedObjects = albums;
                }
                this.UpdateStatusSummary();
                this.UpdateItemCounts();
                // The busy warning takes priority; otherwise a warning appears when nothing was
                // accepted, which also covers a selection with no Success metadata.
                if (iTunesBusy) {
                    MessageBox.Show(this, StringTable.ReadString(7046), StringTable.ReadString(2736), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                } else if (!anyAccepted) {
                    MessageBox.Show(this, StringTable.ReadString(7214), StringTable.ReadString(2736), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Single-song version of the same save flow, used only when exactly one song is selected;
        /// after saving it clears the song list and selects the saved song.
        /// </summary>
        private void SyncFocusedTrack(object sender, EventArgs e)
        {
            if (!this.isFullVersion)
            {
                int remaining = FreeSongLimit - preferences.TrailNumSavedMetadata;
                if (remaining <= 0)
                {
                    FormBuyNow formBuyNow = new FormBuyNow(StringTable.ReadString(6959));
                    formBuyNow.ShowDialog();
                    return;
                }
            }
            bool
                hasSingleSelection = this.songListView2.SelectedIndices.Count == 1;
            // Zero or several selected songs make this a silent no-op.
            if (!hasSingleSelection)
            {
                return;
            }
            Song
                song = this.songListView2.SelectedObject as Song;
            bool
                iTunesBusy = false;
            bool validTrackCount;
            using (new WaitCursor()) {
                validTrackCount = false;
                bool anyAccepted = false;
                MetaData metaData = this.GetMetaData(song);
                MetaDataStatus status;
                if (metaData == null) {
                    status = MetaDataStatus.None;
                } else {
                    status = metaData.MetaDataStatus;
                }
                if (status == MetaDataStatus.Success) {
                    string currentArtistBeforeUpdate = song.Artist;
                    string currentAlbumBeforeUpdate = song.Album;
                    string currentGenreBeforeUpdate = song.Genre;
                    string currentYearBeforeUpdate = song.Year;
                    if (!string.IsNullOrEmpty(metaData.Artist)) {
                        song.Artist = metaData.Artist;
                    }
                    if (!string.IsNullOrEmpty(metaData.Album)) {
                        song.Album = metaData.Album;
                    }
                    if (!string.IsNullOrEmpty(metaData.Genre)) {
                        song.Genre = metaData.Genre;
                    }
                    if (!string.IsNullOrEmpty(metaData.Year)) {
                        song.Year = metaData.Year;
                    }
                    validTrackCount = true;
                    COMStatus iTunesCOMStatus;
                    ITunesCOMHelper.SaveMetaData(song, out iTunesCOMStatus);
                    if (iTunesCOMStatus == COMStatus.Success) {
                        if (this.isFullVersion) {
                            UsageStatistics.For(this).SongsUpdated = UsageStatistics.For(this).SongsUpdated + 1;
                        }
                        if (!this.isFullVersion) {
                            this.preferences.TrailNumSavedMetadata = this.preferences.TrailNumSavedMetadata + 1;
                            this.ApplyLicenseState(this.isFullVersion);
                        }
                        metaData.MetaDataStatus = MetaDataStatus.Accepted;
                        anyAccepted = true;
                    } else {
                        song.Artist = currentArtistBeforeUpdate;
                        song.Album = currentAlbumBeforeUpdate;
                        song.Genre = currentGenreBeforeUpdate;
                        song.Year = currentYearBeforeUpdate;
                        metaData.MetaDataStatus = MetaDataStatus.Failed;
                        this.songListView2.RefreshObject(song);
                        // With only one song there is nothing left to stop, so a busy status just
                        // selects the busy warning below.
                        if (iTunesCOMStatus == COMStatus.ITunesBusyCOMException) {
                            iTunesBusy = true;
                        }
                    }
                    this.songListView2.RefreshObject(song);
                }
                Application.DoEvents();
                // As in the batch handler, the album selection is kept by name across the library
                // reload.
                if (validTrackCount) {
                    List<string> albumNames = new List<string>();
                    IEnumerator enumerator = albumListView.SelectedObjects.GetEnumerator();
                    try {
                        while (enumerator.MoveNext()) {
                            var selectedAlbum = enumerator.Current;
                            albumNames.Add((selectedAlbum as Album).Name);
                        }
                    } finally {
                        var disposable = enumerator as System.IDisposable;
                        if (disposable != null) {
                            disposable.Dispose();
                        }
                    }
                    library.Load();
                    this.UpdateLibraryList();
                    List<Album> albums = new List<Album>();
                    string albumNameValue = null;
                    foreach (string albumName in albumNames) {
                        albumNameValue = albumName;
                        Album album = this.library.Albums.Find((Album candidate) => candidate.Name == albumNameValue);
                        if (album != null) {
                            albums.Add(album);
                        }
                    }
                    this.albumListView.SelectedObjects = albums;
                }
                // The filter column index is reset before the song list is cleared.
                this.lastFilterColumnIndex = -3;
                this.songListView2.ClearObjects();
                // After clearing, the saved song is set as the list's selected object again.
                this.songListView2.SelectedObject = song;
                this.UpdateItemCounts();
                // Uses separate warning strings from the batch handler but keeps the same
                // priority: busy first, then nothing accepted.
                if (iTunesBusy) {
                    MessageBox.Show(this, StringTable.ReadString(7450), StringTable.ReadString(2736), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                } else if (!anyAccepted) {
                    MessageBox.Show(this, StringTable.ReadString(7614), StringTable.ReadString(2736), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }
    }
}
