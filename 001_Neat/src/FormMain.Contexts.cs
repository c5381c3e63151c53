/*
 * Small helper classes nested in the main form carry the data that form updates need.
 * FetchContext.ApplyMetaData refreshes the history, counts, buttons and detail labels after a
 * song's metadata fetch changes status. ProgressInvoker and CompletionInvoker push the progress
 * and completion of a library load into the list views. The matcher classes supply predicates that
 * compare album names or song persistent ids. Every helper reaches the form's controls through its
 * Owner field, and WinForms controls may only be touched on their UI thread, so these methods must
 * run there.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using System.Web;
using Microsoft.Win32;
using Manina.Windows.Forms;
using Singletons;
using File = System.IO.File;

namespace Neat
{
    public partial class FormMain : Form
    {
        #region MetaData Status Changed
        private sealed partial class FetchContext
        {
            public void ApplyMetaData ()
            {
                // For any status other than Waiting or Cancelled, the calling thread pauses 10 ms
                // before the refresh below.
                if (FetchStatus != MetaDataStatus.Waiting && FetchStatus != MetaDataStatus.Cancelled)
                    Thread.Sleep (10);

                Owner.UpdateHistoryView (Details);
                // The fetch button stays disabled while the fetch manager still has work queued or
                // running.
                Owner.fetchButton.Enabled = Owner.metaDataFetchManager.IsIdle;
                Owner.UpdateFetchStatus ();

                if (Owner.metaDataFetchManager.IsIdle)
                    Owner.StatusToolTip.Hide (Owner.mainTabControl.TabPages[1]);

                Owner.UpdateItemCounts ();

                // The selection count is read from songListView2, but the selected song is read
                // from songListView. The detail panel below changes only when exactly one item is
                // selected and that song is the one this context fetched, so a result for another
                // song leaves the shown details alone.
                bool single = Owner.songListView2.SelectedItems.Count == 1;
                bool multiple = Owner.songListView2.SelectedItems.Count > 1;
                if (multiple)
                    Owner.UpdateStatusSummary ();

                Song selectedSong = (Song)Owner.songListView.SelectedObject;
                if (single && selectedSong == CurrentSong)
                {
                    Owner.UpdateArtworkStatus (Details);

                    // Success fills the labels from Details. Every other status hides and empties
                    // them, so text from a previously shown song cannot remain visible.
                    if (FetchStatus == MetaDataStatus.Success)
                    {
                        Owner.nextPictureBox.Show ();
                        Owner.genreLabel.Show ();
                        Owner.trackLabel.Show ();
                        Owner.commentLabel.Show ();
                        Owner.pathLabel.Show ();
                        Owner.genreLabel.Text   = Details.Genre;
                        Owner.trackLabel.Text   = Details.Track;
                        Owner.commentLabel.Text = Details.Comment;
                        Owner.pathLabel.Text    = Details.FileName;
                    }
                    else
                    {
                        Owner.genreLabel.Hide ();
                        Owner.trackLabel.Hide ();
                        Owner.commentLabel.Hide ();
                        Owner.pathLabel.Hide ();
                        Owner.nextPictureBox.Hide ();
                        Owner.genreLabel.Text   = String.Empty;
                        Owner.trackLabel.Text   = String.Empty;
                        Owner.commentLabel.Text = String.Empty;
                        Owner.pathLabel.Text    = String.Empty;
                    }

                    // The save button caption uses one string for Accepted or Rejected and another
                    // for every other status.
                    if (MetaDataStatus.Accepted == FetchStatus || MetaDataStatus.Rejected == FetchStatus)
                        Owner.saveButton.Text = StringTable.ReadString (8244);
                    else
                        Owner.saveButton.Text = StringTable.ReadString (8269);

                    // Each visibility branch returns early. Waiting or fetching shows only the
                    // progress bar. Success shows the fetch and cancel buttons. Cancelled and
                    // every failure show only the save button. Any status not listed keeps the
                    // current visibility.
                    if (MetaDataStatus.Waiting == FetchStatus || MetaDataStatus.InProgress_Fetching == FetchStatus)
                    {
                        Owner.LibraryProgress.Visible = true;
                        Owner.saveButton.Visible = false;
                        Owner.fetchButton2.Visible = false;
                        Owner.cancelButton.Visible = false;
                        return;
                    }

                    if (FetchStatus == MetaDataStatus.Success)
                    {
                        Owner.LibraryProgress.Visible = false;
                        Owner.saveButton.Visible = false;
                        Owner.fetchButton2.Visible = true;
                        Owner.cancelButton.Visible = true;
                        return;
                    }

                    if (MetaDataStatus.Cancelled == FetchStatus || MetaDataStatus.Failed_NoData == FetchStatus || MetaDataStatus.Failed_Lookup == FetchStatus || MetaDataStatus.Failed_MissingFile == FetchStatus || MetaDataStatus.Failed == FetchStatus)
                    {
                        Owner.LibraryProgress.Visible = false;
                        Owner.saveButton.Visible = true;
                        Owner.fetchButton2.Visible = false;
                        Owner.cancelButton.Visible = false;
                        return;
                    }

                    if (MetaDataStatus.Accepted == FetchStatus || MetaDataStatus.Rejected == FetchStatus)
                    {
                        Owner.LibraryProgress.Visible = false;
                        Owner.saveButton.Visible = true;
                        Owner.fetchButton2.Visible = false;
                        Owner.cancelButton.Visible = false;
                    }
                }
            }
        }
        #endregion

        #region Album And Song Matching
        /// <summary>
        /// This class, AlbumNameFilterSingle and AlbumKeyMatcher compare names with string.Equals,
        /// which is ordinal and case-sensitive. A null AlbumTitle matches only albums whose Name is
        /// null.
        /// </summary>
        private sealed class AlbumNameFilter
        {
            public string AlbumTitle;

            public bool Matches (Album album)
            {
                return string.Equals (album.Name, AlbumTitle);
            }
        }

        private sealed class AlbumNameFilterSingle
        {
            public string AlbumTitle;

            public bool Matches (Album album)
            {
                return string.Equals (album.Name, AlbumTitle);
            }
        }

        private sealed class AlbumKeyMatcher
        {
            public string AlbumTitle;

            public bool Matches (Album album)
            {
                return string.Equals (album.Name, AlbumTitle);
            }
        }

        private sealed class AutoMatchContext
        {
            public string PersistentId;

            /// <summary>
            /// The cast throws InvalidCastException for any Song that is not an ITunesSong, so this
            /// predicate only suits iTunes-sourced lists.
            /// </summary>
            public bool Matches (Song song)
            {
                return string.Equals (((ITunesSong)song).persistentId, PersistentId);
            }
        }
        #endregion

        #region Progress Changed
        private sealed class ProgressInvoker
        {
            public FormMain Owner;
            public ProgressEventArgs Args;

            public void ReportProgress ()
            {
                // A percentage of 0 shows a fixed message and rebuilds the library list. Any other
                // value, for example 42, is formatted into a message template, so the list view's
                // empty text tracks progress while no rows are shown.
                if (Args.Percentage == 0)
                {
                    Owner.songListView2.EmptyListMsg = StringTable.ReadString (25213);
                    Owner.UpdateLibraryList ();
                }
                else
                {
                    Owner.songListView2.EmptyListMsg = string.Format (StringTable.ReadString (25260), Args.Percentage);
                }

                // Images are keyed by Args.Message. The ContainsKey check skips a key that is
                // already present, so repeated reports for the same key add nothing and keep the
                // first image.
                if (Args.img != null)
                {
                    if (!Owner.songListView2.SmallImageList.Images.ContainsKey (Args.Message))
                    {
                        Owner.songListView2.SmallImageList.Images.Add (Args.Message, Args.img);
                    }
                }
            }
        }
        #endregion

        #region Progress Completed
        private sealed class CompletionInvoker
        {
            public FormMain Owner;
            public ProgressEventArgs Args;

            public void CompleteLoad ()
            {
                // Cancelled and completed loads get different empty-list messages, here for songs
                // and below for albums.
                if (Args.IsCancelled)
                    Owner.songListView2.EmptyListMsg = StringTable.ReadString (25287);
                else
                    Owner.songListView2.EmptyListMsg = StringTable.ReadString (13659);

                // The filter and library refresh come before the list update, auto-matching and
                // column binding, so those later steps run on the reloaded library.
                Owner.ApplyLibraryFilter ();
                Owner.library.Refresh ();

                if (Args.IsCancelled)
                    Owner.albumListView.EmptyListMsg = StringTable.ReadString (25287);
                else
                    Owner.albumListView.EmptyListMsg = StringTable.ReadString (15628);

                Owner.UpdateLibraryList ();
                Owner.AutoMatchMetaData ();
                Owner.BindFilterColumns ();

                // The fetch button and export item are mutually exclusive. Export is enabled only
                // when no song is missing metadata.
                Owner.fetchButton.Enabled = Owner.library.HasMissingMetaData;
                Owner.exportMenuItem.Enabled = !Owner.library.HasMissingMetaData;

                Owner.UpdateItemCounts ();

                // Pending window messages are handled so the updated lists paint before the modal
                // error box can block.
                Application.DoEvents ();

                // With RetryCancel, Retry reloads the library and stops here. Cancel, which
                // closing the box also returns, sets IsExitOfferDismissed and then closes the
                // form.
                if (Owner.library.ITunesProblemDuringLoading)
                {
                    DialogResult result = MessageBox.Show (Owner, StringTable.ReadString (25330), StringTable.ReadString (2736), MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                    if (result == DialogResult.Retry)
                    {
                        Owner.RefreshLibrary ();
                        return;
                    }
                    if (result == DialogResult.Cancel)
                    {
                        Owner.IsExitOfferDismissed = true;
                        Owner.Close ();
                    }
                }
            }
        }
        #endregion

        #region Artwork Fetch State
        private sealed partial class ArtworkFetchState
        {
            /// <summary>
            /// Per-album artwork fetch state: the album, its candidate artwork file paths, the
            /// fetcher doing the work and the owning form.
            /// </summary>
            public ArtworkStatus Status;
            public Album Album;
            public List<string> ArtworkFiles;
            public ArtWorkFetcher Fetcher;
            public bool FetchEnabled;
            public FormMain Owner;
            /// <summary>
            /// Static, so one comparison is shared by every ArtworkFetchState instance.
            /// </summary>
            private static Comparison<ImageListViewItem> ItemComparison;
        }
        #endregion
    }
}
