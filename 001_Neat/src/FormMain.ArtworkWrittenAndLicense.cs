/*
 * Finishes a background album-artwork job and keeps the form's license-dependent captions current.
 * OnAlbumArtWorkerCompleted reads the worker's per-song status lists and images and refreshes the
 * song list's small images. It picks the album's main song from the first Success in the primary
 * statuses, updates the preview picture box and caption, and rebuilds the list while keeping its
 * selection. In the free version it raises a preferences counter and calls ApplyLicenseState,
 * which turns two counters into remaining-allowance text. ReloadLicense recomputes isFullVersion
 * before that same call, and DoContactSOLO starts a ContactSOLO worker whose completion handler
 * stores its result flags on the form.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Microsoft.Win32;
using ProgressODoom;
using TelsaNex.OSSkin;

namespace Neat
{
    public partial class FormMain : Form
    {
        private void OnAlbumArtWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Nothing on the form changes if WorkCancelled reports true for e or if
            // IsExitOfferPending is false.
            if (Singletons.WorkCancelled.Invoke(e)) return;
            if (!IsExitOfferPending) return;

            // The loop below reads the song list, the secondary statuses and the thumbnails with
            // the same index i, so item i of each describes song i of the album.
            var theSongsInCurrentAlbum = (sender as Singletons.AlbumArtWorker).Album.SongsInAlbum;
            var theArtProvidedByLastFM = (sender as Singletons.AlbumArtWorker).Thumbnails;
            var writeCOMStatusesMain = (sender as Singletons.AlbumArtWorker).PrimaryStatuses;
            var writeCOMStatusesWithArtwork = (sender as Singletons.AlbumArtWorker).SecondaryStatuses;


            // The bound is the song count, so the secondary status list and the thumbnail list
            // must hold at least as many items as there are songs.
            for (int i = 0; i < Singletons.ItemCount.Invoke(theSongsInCurrentAlbum); i++)
            {
                if (Singletons.StatusAtIndex.Invoke(writeCOMStatusesWithArtwork, i) == COMStatus.Skipped ||
                    Singletons.StatusAtIndex.Invoke(writeCOMStatusesWithArtwork, i) == COMStatus.Success)
                {
                    // Any old image under the song's persistentId is removed first. A song whose
                    // new thumbnail is null therefore ends with no entry under that key instead of
                    // its previous one.
                    if (Singletons.ContainsImageKey.Invoke(Singletons.ImageListImages.Invoke(Singletons.ListViewSmallImages.Invoke(songListView2)), Singletons.SongAtIndex.Invoke(theSongsInCurrentAlbum, i).persistentId))
                    {
                        Singletons.RemoveImageByKey.Invoke(Singletons.ImageListImages.Invoke(Singletons.ListViewSmallImages.Invoke(songListView2)), Singletons.SongAtIndex.Invoke(theSongsInCurrentAlbum, i).persistentId);
                    }

                    if (Singletons.ImageAtIndex.Invoke(theArtProvidedByLastFM, i) != null)
                        Singletons.SongArtworkSetter.Invoke(Singletons.ImageListImages.Invoke(Singletons.ListViewSmallImages.Invoke(songListView2)), Singletons.SongAtIndex.Invoke(theSongsInCurrentAlbum, i).persistentId, Singletons.ImageAtIndex.Invoke(theArtProvidedByLastFM, i));
                }
            }

            // For primary statuses [Skipped, Success, Success] this returns 1, and song 1 becomes
            // MainAlbumSong. On -1 the album keeps its current MainAlbumSong.
            var whereFirstSongWithArtWasWritten = FindFirstSuccess(writeCOMStatusesMain);

            if (whereFirstSongWithArtWasWritten > -1)
            {
                (sender as Singletons.AlbumArtWorker).Album.MainAlbumSong = Singletons.SongAtIndex.Invoke((sender as Singletons.AlbumArtWorker).Album.SongsInAlbum, whereFirstSongWithArtWasWritten);
            }

            Singletons.SingletonHolder041.Invoke(albumProgressBar, false);
            Singletons.SingletonHolder041.Invoke(MetadataProgress, false);
            Singletons.SingletonHolder041.Invoke(logoBox, false);
            Singletons.SingletonHolder041.Invoke(statusLabel, false);
            Singletons.SetControlEnabled.Invoke(detailsPanel, true);
            Singletons.ProcessPendingMessages.Invoke();

            // AllFailed is also true for an empty status list, so an album with no statuses gets a
            // cleared preview and an empty caption.
            if (AllFailed(writeCOMStatusesMain))
            {
                Singletons.SetControlPadding.Invoke(albumArtPictureBox, new Padding(0));
                Singletons.SetPictureSizeMode.Invoke(albumArtPictureBox, PictureBoxSizeMode.CenterImage);
                Singletons.SetPictureImage.SetImage(albumArtPictureBox, null);
                Singletons.DuneLantern.SetName(artworkInfoLabel, "");
            }
            else
            {
                if (isFullVersion)
                {
                    // In the full version this raises the counter read through HavenIvory, the
                    // same value DoContactSOLO later sends as _theNumSavedArtwork.
                    Singletons.InstanceHolder0342.Invoke(Singletons.SingletonHolder1212.Invoke(this), Singletons.HavenIvory.Invoke(Singletons.SingletonHolder1212.Invoke(this)) + 1);
                }

                if (!isFullVersion)
                {
                    // In the free version this raises the counter read by ButtressCorbel, and
                    // ApplyLicenseState(false) reapplies the captions at once. With pageSize 10
                    // and a counter of 9, the counter becomes 10 and the MetadataTab and
                    // albumCountLabel remainders show 0.
                    Singletons.SingletonHolder0574.Invoke(preferences, Singletons.ButtressCorbel.Invoke(preferences) + 1);
                    ApplyLicenseState(isFullVersion);
                }

                Singletons.SetControlPadding.Invoke(albumArtPictureBox, new Padding(0));
                Singletons.SetPictureSizeMode.Invoke(albumArtPictureBox, PictureBoxSizeMode.CenterImage);
                // The preview shows the worker's result cast to Image. The caption is filled only
                // when CoverArt is non-null; otherwise artworkInfoLabel keeps its earlier text.
                Singletons.SetPictureImage.SetImage(albumArtPictureBox, (Image)Singletons.WorkResult.Invoke(e));

                // The caption is built from CoverArt's width, a string-table separator and its
                // height, in that order.
                if ((sender as Singletons.AlbumArtWorker).CoverArt != null)
                {
                    Singletons.DuneLantern.SetName(artworkInfoLabel,
                        Singletons.Holder020.Invoke(Singletons.ImageWidth.Invoke((sender as Singletons.AlbumArtWorker).CoverArt), Singletons.StringTable.ReadString(8510), Singletons.ImageHeight.Invoke((sender as Singletons.AlbumArtWorker).CoverArt)));
                }
            }

            // The selected indices are captured before RebuildList and passed back to
            // RestoreSelection right after it.
            var selectedIndices = Singletons.ListSelection.Invoke(songListView2);
            
            lastFilterColumnIndex = -3;
                
            Singletons.RebuildList.Invoke(songListView2);
            Singletons.RestoreSelection.Invoke(songListView2, selectedIndices);
            // The album's artwork counts and its row in albumListView are refreshed after the song
            // list, so they reflect the MainAlbumSong change made above.
            Singletons.RefreshArtworkCounts.Invoke((sender as Singletons.AlbumArtWorker).Album);
            Singletons.RefreshListRow.Invoke(albumListView, (sender as Singletons.AlbumArtWorker).Album);

            // The busy warning takes precedence. If any primary status is ITunesBusyCOMException,
            // only that message appears, even when no status is Success.
            var firstLastFMSongIsWithoutArt = FindBusyStatusIndex(writeCOMStatusesMain);

            if (firstLastFMSongIsWithoutArt > -1)
            {
                var Result = Singletons.ShowMessageBox.Invoke(this, Singletons.StringTable.ReadString(8688), Singletons.StringTable.ReadString(2736), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (AllFailed(writeCOMStatusesMain))
            {
                var Result = Singletons.ShowMessageBox.Invoke(this, Singletons.StringTable.ReadString(8862), Singletons.StringTable.ReadString(2736), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }



        /// <summary>
        /// Returns the index of the first Success, or -1 when there is none, including for an empty
        /// list.
        /// </summary>
        int FindFirstSuccess(List<COMStatus> parameter)
        {
            for (int i = 0; i < Singletons.StatusCount.Invoke(parameter); i++)
            {
                if (Singletons.StatusAtIndex.Invoke(parameter, i) == COMStatus.Success)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Same scan as FindFirstSuccess, but for the first ITunesBusyCOMException.
        /// </summary>
        int FindBusyStatusIndex(List<COMStatus> parameter)
        {
            for (int i = 0; i < Singletons.StatusCount.Invoke(parameter); i++)
            {
                if (Singletons.StatusAtIndex.Invoke(parameter, i) == COMStatus.ITunesBusyCOMException)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// "Failed" here means only that no entry is Success: Skipped and busy entries count as
        /// failures, and an empty list returns true.
        /// </summary>
        bool AllFailed(List<COMStatus> parameter)
        {
            for (int i = 0; i < Singletons.StatusCount.Invoke(parameter); i++)
            {
                if (Singletons.StatusAtIndex.Invoke(parameter, i) == COMStatus.Success)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// toSet is the full-version flag. closeButton and the three menu items receive its
        /// negation, and each of the four captions gets either a fixed full-version string or a
        /// remaining count.
        /// </summary>
        private void ApplyLicenseState(bool toSet)
        {
            Singletons.SingletonHolder041.Invoke(closeButton, !toSet);

            Singletons.InstanceHolder0402.Invoke(copyMenuItem, !toSet);
            Singletons.InstanceHolder0402.Invoke(contactMenuItem, !toSet);
            Singletons.InstanceHolder0402.Invoke(helpMenuSeparator, !toSet);

            if (toSet)
            {
                Singletons.DuneLantern.SetName(ArtworkTab, Singletons.StringTable.ReadString(9104));
            }
            else
            {
                // ArtworkTab and folderLabel count down from FreeSongLimit using the counter read
                // by SingletonHolder1063. For example, with FreeSongLimit 50 and a counter of 57
                // the difference is -7 and is clamped to 0.
                var theDifference = FreeSongLimit - Singletons.SingletonHolder1063.Invoke(preferences);

                if (theDifference < 0)
                {
                    theDifference = 0;
                }

                Singletons.DuneLantern.SetName(ArtworkTab, Singletons.Holder020.Invoke(Singletons.StringTable.ReadString(9135), theDifference, Singletons.StringTable.ReadString(358)));
            }

            if (toSet)
            {
                Singletons.DuneLantern.SetName(MetadataTab, Singletons.StringTable.ReadString(9170));
            }
            else
            {
                // This uses pageSize and the same counter that OnAlbumArtWorkerCompleted raises for the free
                // version.
                var theDifference = pageSize - Singletons.ButtressCorbel.Invoke(preferences);

                if (theDifference < 0)
                {
                    theDifference = 0;
                }

                Singletons.DuneLantern.SetName(MetadataTab, Singletons.Holder020.Invoke(Singletons.StringTable.ReadString(9197), theDifference, Singletons.StringTable.ReadString(358)));
            }

            if (toSet)
            {
                Singletons.DuneLantern.SetName(folderLabel, Singletons.StringTable.ReadString(9228));
            }
            else
            {
                var theDifference = FreeSongLimit - Singletons.SingletonHolder1063.Invoke(preferences);

                if (theDifference < 0)
                {
                    theDifference = 0;
                }

                // This uses the same formula as ArtworkTab but formats it with a different pair of
                // string-table entries.
                Singletons.DuneLantern.SetName(folderLabel, Singletons.Holder020.Invoke(Singletons.StringTable.ReadString(9239), theDifference, Singletons.StringTable.ReadString(9254)));
            }

            if (toSet)
            {
                Singletons.DuneLantern.SetName(albumCountLabel, Singletons.StringTable.ReadString(9289));
                return;
            }
            else
            {
                // albumCountLabel repeats the MetadataTab formula and is also clamped at zero, but
                // it uses the suffix shared with folderLabel.
                var theDifference = pageSize - Singletons.ButtressCorbel.Invoke(preferences);

                if (theDifference < 0)
                {
                    theDifference = 0;
                }

                Singletons.DuneLantern.SetName(albumCountLabel, Singletons.Holder020.Invoke(Singletons.StringTable.ReadString(9302), theDifference, Singletons.StringTable.ReadString(9254)));
            }
        }

        public void ReloadLicense()
        {
            // isFullVersion is true only when both license checks return true. If either is false,
            // the free-version captions and controls are applied.
            var isFullVersionLicense = Singletons.SingletonHolder130.Invoke(m_license);
            var isFullVersionExpiry = Singletons.SingletonHolder0322.Invoke(m_license);

            this.isFullVersion = isFullVersionLicense && isFullVersionExpiry ? true : false;

            ApplyLicenseState(isFullVersion);
        }

        public void DoContactSOLO(string placecalledfrom)
        {
            // This runs only while internetSuccessful is false. Once a contact completes with
            // _internetSuccess set, later calls do nothing.
            if (internetSuccessful == false)
            {
                ContactSOLO theBackgroundWorker = Singletons.SextantTerrace.Invoke();
                theBackgroundWorker._PlaceCalledFrom = placecalledfrom;
                // The saved metadata and artwork counters and the license ID each pass through
                // FjordGrove by reference before being stored on the worker.
                int theNumSavedMetadata = Singletons.SingletonHolder0222.Invoke(Singletons.SingletonHolder1212.Invoke(this));
                theBackgroundWorker._theNumSavedMetadata = Singletons.FjordGrove.Invoke(ref theNumSavedMetadata);
                int theNumSavedArtwork = Singletons.HavenIvory.Invoke(Singletons.SingletonHolder1212.Invoke(this));
                theBackgroundWorker._theNumSavedArtwork = Singletons.FjordGrove.Invoke(ref theNumSavedArtwork);
                int theLicenseID = Singletons.SingletonHolder060.Invoke(m_license);
                theBackgroundWorker._LicenseID = Singletons.FjordGrove.Invoke(ref theLicenseID);
                theBackgroundWorker._ver = Singletons.SingletonHolder0523.Invoke(Singletons.SingletonHolder106.Invoke(Singletons.SingletonHolder102.Invoke(Singletons.SingletonHolder1452.Invoke())));
                theBackgroundWorker._isFullVersion = isFullVersion;
                theBackgroundWorker._m_license = m_license;
                Singletons.LatticeMantle.Invoke(theBackgroundWorker, false);
                // Both handlers are attached before RunWorkerAsync so the work and the completion
                // callback are in place when the worker starts. The DoWork body is the worker's
                // own theWork method.
                theBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnContactCompleted);
                theBackgroundWorker.DoWork += new DoWorkEventHandler(theBackgroundWorker.theWork);
                theBackgroundWorker.WorkerReportsProgress = false;
                theBackgroundWorker.RunWorkerAsync();
            }
        }

        void OnContactCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var Result = sender as ContactSOLO;
            // HasLicense takes the worker's _toDeactivateOnline flag, and internetSuccessful
            // decides whether DoContactSOLO will run again.
            HasLicense = Result._toDeactivateOnline;
            internetSuccessful = Result._internetSuccess;

            // FlintCache is called only when a license object exists and the worker set
            // _toDeactivateOnline.
            if (m_license != null)
            {
                if (HasLicense)
                {
                    var license_num_to_deactivate = Singletons.InstanceHolder1182.Invoke(m_license);
                    Singletons.FlintCache.Invoke(this);
                }
            }
        }
    }
}
