/*
 * Keeps the main form's side panel in step with the song list selection. UpdateSongDisplay is the
 * selection handler: it blanks the panel when zero or several rows are selected, and for a single
 * row it fills the fields from the song and its lookup metadata. It also starts a background
 * ThumbnailLoader for the cover art. UpdateArtworkStatus picks the status icon.
 * OnArtworkFetchCompleted shows the finished thumbnail only if the same song is still selected,
 * and lastFilterColumnIndex stops the same row from being reloaded twice in a row. InitializeForm
 * sets up the sort box, album list, busy spinner and artwork status events once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Resources;
using System.Windows.Forms;
using System.Web;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Media;
using iTunesLib;
using Manina.Windows.Forms;
using BrightIdeasSoftware;
using TelsaNex.OSSkin;
using Singletons;

namespace Neat
{
	//------------------------------------------------------------------------------------------
	// FormMain
	public partial class FormMain : Form
	{
	    // select a song
	    void UpdateSongDisplay(object sender, EventArgs e)
	    {
	        UpdateItemCounts();

	        // The three flags come from one count and are mutually exclusive: one row, no rows, or
	        // several rows.
	        bool bThisIsFirstSelection = (songListView2.SelectedItems.Count == 1);
	        bool bSelectionCleared = (songListView2.SelectedItems.Count == 0);
	        bool bMultipleItems = (songListView2.SelectedItems.Count > 1);

	        importButton.Enabled = bThisIsFirstSelection;

	        // The skin widgets are hidden once any row is selected; with an empty selection they
	        // are left as they were.
	        if (bThisIsFirstSelection || bMultipleItems)
	        {
	            skinLabel.Visible = false;
	            FirstLinkLabel.Visible = false;
	            skinPictureBox.Visible = false;
	        }

	        // With several rows the status summary is refreshed; with one or no rows the playback
	        // and export controls are hidden instead.
	        if (bMultipleItems)
	        {
	            UpdateStatusSummary();
	        }
	        else
	        {
	            elapsedLabel.Visible = false;
	            nextButton.Visible = false;
	            playButton.Visible = false;
	            exportButton.Visible = false;
	            ArtworkProgress.Visible = false;
	        }

	        // For anything but a single selection the panel is blanked and the method returns
	        // before touching song data, because there is no single song to show.
	        if (!bThisIsFirstSelection)
	        {
	            if (bSelectionCleared)
	            {
	                // An empty selection clears the image, while a multiple selection shows
	                // PauseImage stretched to fill the box.
	                volumePictureBox.Padding = new Padding(0);
	                volumePictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
	                volumePictureBox.Image = null;
	            }
	            else
	            {
	                volumePictureBox.Padding = new Padding(0);
	                volumePictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
	                volumePictureBox.Image = PauseImage;
	            }

	            // hide most of the side panel
	            artistTextBox.Enabled = false;
	            artistTextBox.Text = "";

	            titleBox.Enabled = false;
	            titleBox.Text = "";

	            albumTextBox.Enabled = false;
	            albumTextBox.Text = "";

	            albumBox.Enabled = false;
	            albumBox.Text = "";

	            genreLabel.Visible = false;
	            trackLabel.Visible = false;
	            commentLabel.Visible = false;
	            pathLabel.Visible = false;
	            nextPictureBox.Visible = false;

	            saveButton.Visible = false;
	            fetchButton2.Visible = false;
	            cancelButton.Visible = false;
	            LibraryProgress.Visible = false;

	            // Recording the index here means that going back to a single row afterwards does
	            // not match the guard below, so that row loads in full.
	            lastFilterColumnIndex = songListView2.SelectedIndex;
	            coverPictureBox.Visible = false;

	            return;
	        }

	        // The same row can raise this handler again, for example while its metadata updates.
	        // Returning here skips rebuilding the panel and restarting the artwork load. For
	        // example, if row 3 is selected and the event fires again with row 3, nothing is
	        // redone.
	        if (songListView2.SelectedIndex == lastFilterColumnIndex)
	        {
	            return;
	        }
	        lastFilterColumnIndex = songListView2.SelectedIndex;
	        
	        // get the song for the 1st selected listview item
	        Song song = songListView2.SelectedObject as Song;
	        
	        // navigate the side panel to that song's metadata, click thru the immediate path in 1 command.
	        MetaData md = GetMetaData(song);

	        // A song with no metadata is treated as None, so the failure and none branch below
	        // applies.
	        MetaDataStatus status = (md != null) ? md.m_Status : MetaDataStatus.None;

	        UpdateArtworkStatus(md);

	        if (status == MetaDataStatus.Accepted || status == MetaDataStatus.Rejected)
	        {
	            // This text is chosen again further down with the same test, so both places need
	            // to stay in agreement.
	            saveButton.Text = Localization.Strings.hideAlternativeMatches;
	        }
	        else
	        {
	            saveButton.Text = Localization.Strings.showMoreSearchResults;
	        }
	        saveButton.Visible = true;

	        // HeaderImage fills the box while the thumbnail loads, or until FooterImage replaces
	        // it below.
	        volumePictureBox.Padding = new Padding(0);
	        volumePictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
	        volumePictureBox.Image = HeaderImage;

	        artistTextBox.Enabled = true;
	        artistTextBox.Text = song.Artist;

	        titleBox.Enabled = true;
	        titleBox.Text = song.Title;

	        albumTextBox.Enabled = true;
	        albumTextBox.Text = song.Album;

	        albumBox.Enabled = true;
	        albumBox.Text = song.AlbumArtist;

	        // cancel the artwork for a selection change
	        if (albumSortComparer != null)
	        {
	            // A load for the previously selected song that is still running is cancelled, so
	            // its result cannot arrive after the new one starts. Its completed handler returns
	            // early when e.Cancelled is set.
	            if (albumSortComparer.IsBusy)
	            {
	                albumSortComparer.CancelAsync();
	                albumSortComparer.Dispose();
	            }
	        }

	        // Artwork is loaded only when a cache path exists and the list already holds a small
	        // image keyed by the song's persistentId. Otherwise the fallback image is shown with 5
	        // pixels of padding.
	        string artwork_path = ITunes.m_iTunes.LibraryArtworkCachePath(song as ITunesSong);
	        bool has_thumbnail = songListView2.SmallImageList.Images.ContainsKey((song as ITunesSong).persistentId);

	        if (artwork_path != null && has_thumbnail)
	        {
	            // move the artwork display to a work object
	            albumSortComparer = new ThumbnailLoader();
	            albumSortComparer.FilePath = artwork_path;
	            albumSortComparer.ThumbWidth = 134;
	            albumSortComparer.ThumbHeight = 134;
	            // SyncRoot remembers which selected object this load belongs to. The completed
	            // handler compares it with the current selection so that a stale thumbnail is
	            // dropped.
	            albumSortComparer.SyncRoot = songListView2.SelectedObject;

	            // if we are reading from a separate thread, we cannot update the GDI from that same thread! so use these callbacks
	            albumSortComparer.RunWorkerCompleted += OnArtworkFetchCompleted;
	            albumSortComparer.DoWork += albumSortComparer.LoadThumbnail;
	            albumSortComparer.WorkerSupportsCancellation = true;

	            albumSortComparer.RunWorkerAsync();
	        }
	        else
	        {
	            volumePictureBox.Padding = new Padding(5);
	            volumePictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
	            volumePictureBox.Image = FooterImage;
	        }

	        // The matched metadata is shown only on Success; every other status hides and clears
	        // these four labels.
	        if (status == MetaDataStatus.Success)
	        {
	            nextPictureBox.Visible = true;
	            genreLabel.Visible = true;
	            trackLabel.Visible = true;
	            commentLabel.Visible = true;
	            pathLabel.Visible = true;
	           
	            genreLabel.Text    = md.m_SongName;
	            trackLabel.Text    = md.Display_Artist();
	            commentLabel.Text  = md.Display_Album();
	            pathLabel.Text     = md.Display_Path();
	        }
	        else
	        {
	            genreLabel.Visible = false;
	            trackLabel.Visible = false;
	            commentLabel.Visible = false;
	            pathLabel.Visible = false;
	            nextPictureBox.Visible = false;
	            genreLabel.Text = "";
	            trackLabel.Text = "";
	            commentLabel.Text = "";
	            pathLabel.Text = "";
	        }

	        if (status == MetaDataStatus.Accepted || status == MetaDataStatus.Rejected)
	        {
	            saveButton.Text = Localization.Strings.hideAlternativeMatches;
	        }
	        else
	        {
	            saveButton.Text = Localization.Strings.showMoreSearchResults;
	        }

	        // Sets the button and progress state for each status. Waiting or fetching shows only
	        // the progress bar. Success offers fetchButton2 and cancelButton. Failures, None and
	        // Accepted or Rejected offer only saveButton.
	        if (status == MetaDataStatus.Waiting || status == MetaDataStatus.InProgress_Fetching)
	        {
	            LibraryProgress.Visible = true;
	            saveButton.Visible = false;
	            fetchButton2.Visible = false;
	            cancelButton.Visible = false;
	        }
	        else if (status == MetaDataStatus.Success)
	        {
	            LibraryProgress.Visible = false;
	            saveButton.Visible = false;
	            fetchButton2.Visible = true;
	            cancelButton.Visible = true;
	        }
	        else if (
	            status == MetaDataStatus.None ||
	            status == MetaDataStatus.Cancelled ||
	            status == MetaDataStatus.Failed_NoData ||
	            status == MetaDataStatus.Failed_Lookup ||
	            status == MetaDataStatus.Failed_MissingFile ||
	            status == MetaDataStatus.Failed
	            )
	        {
	            LibraryProgress.Visible = false;
	            saveButton.Visible = true;
	            fetchButton2.Visible = false;
	            cancelButton.Visible = false;
	        }
	        else if (status == MetaDataStatus.Accepted || status == MetaDataStatus.Rejected)
	        {
	            LibraryProgress.Visible = false;
	            saveButton.Visible = true;
	            fetchButton2.Visible = false;
	            cancelButton.Visible = false;
	        }
	    }

	    // show the lookup state icon for a song's metadata
	    void UpdateArtworkStatus(MetaData details)
	    {
	        // A null details object is handled as None, which falls through to hiding the icon.
	        MetaDataStatus status = (details != null) ? details.m_Status : MetaDataStatus.None;

	        coverPictureBox.Visible = true;

	        // Each group of statuses maps to one icon key read from StringTable. Statuses not
	        // listed here, including None, Cancelled and Failed_Lookup, hide the icon.
	        if (status == MetaDataStatus.Waiting || status == MetaDataStatus.InProgress_Fetching)
	        {
	            coverPictureBox.Image = iconImageList.Images[StringTable.ReadString(8288)];
	            return;
	        }
	        if (status == MetaDataStatus.Success)
	        {
	            coverPictureBox.Image = iconImageList.Images[StringTable.ReadString(1409)];
	            return;
	        }
	        if (status == MetaDataStatus.Failed_NoData || status == MetaDataStatus.Failed_MissingFile)
	        {
	            coverPictureBox.Image = iconImageList.Images[StringTable.ReadString(1034)];
	            return;
	        }
	        if (status == MetaDataStatus.Accepted || status == MetaDataStatus.Rejected)
	        {
	            coverPictureBox.Image = iconImageList.Images[StringTable.ReadString(993)];
	            return;
	        }

	        coverPictureBox.Image = null;
	        coverPictureBox.Visible = false;
	    }

	    // display artwork for a song
	    void OnArtworkFetchCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
	    {
	        // A cancelled load belongs to a selection that has already changed, so its thumbnail
	        // is discarded.
	        if (e.Cancelled)
	        {
	            return;
	        }

	        // Pending window messages are processed first, so a selection change queued meanwhile
	        // is applied before the check below.
	        Application.DoEvents();

	        ThumbnailLoader args = sender as ThumbnailLoader;

	        // Checking by reference drops a result whose song is no longer the selected object.
	        if (args.SyncRoot != songListView2.SelectedObject)
	        {
	            return;
	        }

	        volumePictureBox.Padding = new Padding(0);
	        volumePictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
	        volumePictureBox.Image = args.Thumbnail;
	    }

	    // save the edited field of the current track
	    void OnTextBoxChanged(object sender, EventArgs e)
	    {
	        // The cast throws for any sender that is not a TextBox, so this handler is only valid
	        // on TextBox controls.
	        SaveTrackField((TextBox)sender);
	    }

	    void InitializeForm()
	    {
	        // Starts the sort box on its first entry before the album list is built.
	        sortComboBox.SelectedIndex = 0;
	        InitializeAlbumList();
	        InitializeSpinnerImages();
	        // The status handler is wired last, once the list and the spinner it updates already
	        // exist.
	        WireArtworkStatusHandler();
	    }

	    // busy spinner shown in the list while artwork is being fetched
	    void InitializeSpinnerImages()
	    {
	        // The spinner draws in albumYearColumn, cut into 16 by 16 frames from
	        // Properties.Resources.Spinner. IsArtworkPending decides which rows animate.
	        busyAnimation = new AnimationHelper();
	        busyAnimation.Column = albumYearColumn;
	        busyAnimation.SetCompositeAnimationImage(Properties.Resources.Spinner, new Size(16, 16), 32);
	        busyAnimation.IsAnimatingGetter = new IsAnimatingDelegate(IsArtworkPending);
	        busyAnimation.Start();
	    }

	    void WireArtworkStatusHandler()
	    {
	        // The handler is subscribed before Start so that status changes raised as soon as the
	        // manager runs are not missed.
	        artWorkFetchManager.StatusChanged += new EventHandler<ArtworkStatusEventArgs>(HandleArtworkStatusChanged);
	        artWorkFetchManager.Start();
	    }
	}
}
