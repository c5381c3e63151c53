/*
 * Handles the main window's lifecycle and its UI events. Load sets up icons, list views, progress
 * bars and link labels, then hands the form to LaunchFormManager. Closing may show a one-time
 * modal dialog that can cancel the close, then saves or disposes the library and fetch managers
 * and stores the window position. Tab switches are refused with a tooltip while a fetch manager is
 * busy, and the link and menu handlers open URLs on a worker thread or help topics from a file
 * under the startup folder.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Manina.Windows.Forms;
using Singletons;

namespace Neat
{
	public partial class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // The BeginInvoke argument assigns this delegate before BeginInvoke itself runs, so if
            // that call throws, the catch block finds the delegate set and runs the teardown
            // inline.
            MethodInvoker disposeInvoker = null;

			// Designer components are disposed at once and only on the explicit disposing path;
			// the rest of the teardown is queued below.
			if (disposing) 
			{
				if(components != null) 
				{
					components.Dispose();
				}
			}

            try
            {
                // The whole teardown is posted to the UI thread instead of run inline, so
                // base.Dispose and the view cleanup happen after this call returns; if the handle
                // is already gone BeginInvoke throws and the catch below runs the same teardown
                // inline instead.
                this.BeginInvoke(disposeInvoker ?? (disposeInvoker = delegate {
                    // The image list view throws if it is still busy while the form goes away, so empty it first.
                    if (metaDataFetchManager != null)
                        metaDataFetchManager.Dispose();
                    if (artWorkFetchManager != null)
                        artWorkFetchManager.Dispose();
                    if (this.ArtworkView != null)
                    {
                        this.ArtworkView.Items.Clear();
                        this.ArtworkView.Dispose();
                        this.ArtworkView = null;
                    }
                    base.Dispose(disposing);
                }));
            }
            catch (Exception)
            {                // Added this to prevent rare error condition encountered at unknown scenarios at closing.
                if (disposeInvoker != null)
                    disposeInvoker();
            }
		}

        #region Start - Form Events
            /// <summary>
            /// Setup runs in order: icons first, then network subscription and window placement,
            /// then UI and form initialisation, then list views, then the license state and the
            /// launch manager.
            /// </summary>
            private void OnMainFormLoad(object sender, System.EventArgs e)
            {
                #region Load images
                HeaderImage = NeatIcons.Header();
                FooterImage = NeatIcons.Footer();
                PlayImage = NeatIcons.Play();
                PauseImage = NeatIcons.Pause();
                NextImage = NeatIcons.Next();
                PreviousImage = NeatIcons.Previous();
                ShuffleImage = NeatIcons.Shuffle();
                RepeatImage = NeatIcons.Repeat();
                VolumeImage = NeatIcons.Volume();
                MuteImage = NeatIcons.Mute();
                #endregion

                IsExitOfferPending = false;

                #region GUI
                SubscribeToNetworkChanges();
                RestoreWindowLocation();
                InitializeUi();
                InitializeForm();
                #endregion

                #region Other code
                // For each list view, columns are rebuilt before rows are built, so the rows are
                // laid out against the current column set.
                songListView2.RebuildColumns();
                songListView2.BuildList();
                albumListView.RebuildColumns();
                albumListView.BuildList();

                ArtworkView.SetRenderer(new ImageListViewRenderers.XPRenderer());
                // Here's a slight modification to defaults - the selection highlight isn't so blue
                ArtworkView.Colors.SelectedColor1 = System.Drawing.Color.FromArgb(182, 197, 214);

                // Each progress bar gets a 0 to 100 scale and stays hidden until work starts; a
                // report of 50 fills it halfway.
                LibraryProgress.Maximum = 100;
                LibraryProgress.Hide();
                ArtworkProgress.Maximum = 100;
                ArtworkProgress.Hide();
                ExportProgress.Maximum = 100;
                ExportProgress.Hide();
                ScanProgress.Maximum = 100;
                ScanProgress.Hide();
                MetadataProgress.Maximum = 100;
                MetadataProgress.Hide();
                #endregion

                ApplyLicenseState(isFullVersion);

                // Pending window messages are processed so the form can paint before the launch
                // manager and registration check run.
                Application.DoEvents();

                // The title is replaced only when IsTrialMode and isFullVersion are both true; in
                // every other case the existing title stays.
                if (IsTrialMode)
                {
                    if (isFullVersion)
                    	this.Text = StringTable.ReadString(10437);
                }

                LaunchFormManager.StartMainForm(this);
                LaunchFormManager.CheckRegistration(this);

                #region Setup of hyperlink labels
                // Each link label gets its own Link object, and both carry the same string-table
                // entry in LinkData for their click handlers to read.
                LinkLabel.Link firstLink = new LinkLabel.Link();
                firstLink.LinkData = StringTable.ReadString(10454);
                FirstLinkLabel.Links.Add(firstLink);

                LinkLabel.Link secondLink = new LinkLabel.Link();
                secondLink.LinkData = StringTable.ReadString(10454);
                SecondLinkLabel.Links.Add(secondLink);
                #endregion
            }
    
            private void OnMainFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
            {
                // The exit offer is shown only while preferences.OTOShown is false; it is set just
                // before the dialog, so the offer is not shown again on later closes.
                if (!preferences.OTOShown)
                {
                    // The dialog appears only when an exit offer is pending and has not been
                    // dismissed. Because OTOShown is already true by then, a close that the dialog
                    // cancels skips this block on the next attempt.
                    if (IsExitOfferPending && !IsExitOfferDismissed)
                    {
                        preferences.OTOShown = true;
                        OneTimeOffer _objModalDialog = new OneTimeOffer();
                        System.Windows.Forms.DialogResult Result = _objModalDialog.ShowDialog(this);
                        // If the dialog leaves CloseNeat false, the close is cancelled and none of
                        // the cleanup below runs, so the library and managers stay alive.
                        if (!_objModalDialog.CloseNeat)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }
                // License verification runs before the album art worker is disposed.
                if (m_license != null && HasLicense)
                {
                    VerifyLicense.VerifyLicenseNotShellsOut(m_license);
                }

                // The album art worker is disposed before the library is saved or disposed.
                if (albumArtWorker != null)
                    albumArtWorker.Dispose();

                if (library != null)
                {
                    // This is reached only when the close went ahead. With the offer still pending
                    // and not dismissed, the library is saved and backed up. Otherwise it goes
                    // through SafeIDispose.
                    if (IsExitOfferPending && !IsExitOfferDismissed)
                    {
                        SaveSongLibrary();
                        SongLibrary.BackupITunesLibraryToNeatFolder(library);
                    }
                    else SongLibrary.SafeIDispose(library);
                }

                if (metaDataFetchManager != null)
                    MetaDataFetchManager.SafeIDispose(metaDataFetchManager);

                if (artWorkFetchManager != null)
                    ArtWorkFetchManager.SafeIDispose(artWorkFetchManager);

                // The window position is saved last, after all cleanup; RestoreWindowLocation
                // reads it on the next load.
                SaveWindowLocation();
            }

            private void OnMainFormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
            {
                
            }
        #endregion

        #region Start - Form Events 2
            private void OnLayoutChanged(object sender, System.Windows.Forms.LayoutEventArgs e)
            {
            }

            private void OnRefreshRequested(object sender, System.EventArgs e)
            {
                // Refresh is passed straight to RefreshLibrary.
                RefreshLibrary();
            }
        #endregion

        #region Start - Menu items common events
            private void OnAboutClicked(object sender, System.EventArgs e)
            {
                this.Close();
            }

            private void OnRegisterClicked(object sender, System.EventArgs e)
            {
                // The about form receives the result of the registration check. ShowDialog makes
                // it modal to this form, so the handler returns only after it closes.
                AboutForm f = new AboutForm(VerifyLicense.IsRegisteredToUse(m_license, isFullVersion, true));
                DialogResult Result = f.ShowDialog(this);
            }

            private void OnActivateOnlineClicked(object sender, System.EventArgs e)
            {
                // The helper builds the activation form for the current license, and the form is
                // then shown modally.
                frmActivateOnline activateOnlineForm = frmActivateOnline_Helpers.Show(this, m_license);
                DialogResult Result = activateOnlineForm.ShowDialog(this);
            }
        #endregion

        #region Start - Filtering events & tool tips managements
        private void OnArtworkTabShown(object sender, EventArgs e)
        {
            // Counts and fetch status are refreshed every time the artwork tab is shown. Any
            // status tooltip left on the second tab page is then hidden.
            UpdateItemCounts();
            UpdateFetchStatus();
            TabToolTip.Hide(mainTabControl.TabPages[1]);
        }

        void OnTabSelecting(object sender, TabControlCancelEventArgs e)
        {
            IList objSelectedObjects;
            if (e.TabPage == ArtworkTab)
            {
                // The artwork tab is refused only when its manager is busy and also has queued
                // items; a busy manager with an empty queue still lets the switch through.
                if (artWorkFetchManager.IsBusy)
                {
                    if (!artWorkFetchManager.IsEmpty)
                    {
                        e.Cancel = true;
                        StatusToolTip.ToolTipTitle = StringTable.ReadString(10529);
                        Size itemSize = mainTabControl.ItemSize;
                        // The tooltip is anchored to the second tab page and offset one tab width
                        // right and 20 pixels up for 4000 ms. With ItemSize.Width 80 it appears at
                        // x = 80; the metadata case below uses two widths, x = 160.
                        StatusToolTip.Show(StringTable.ReadString(10552), mainTabControl.TabPages[1], itemSize.Width, -20, 4000);
                        return;
                    }
                }
            }
            else if (e.TabPage == MetadataTab)
            {
                // The metadata tab is refused whenever its manager is busy, whether or not
                // anything is queued.
                if (metaDataFetchManager.IsBusy)
                {
                    e.Cancel = true;
                    StatusToolTip.ToolTipTitle = StringTable.ReadString(10529);
                    Size itemSize = mainTabControl.ItemSize;
                    StatusToolTip.Show(StringTable.ReadString(10682), mainTabControl.TabPages[1], itemSize.Width * 2, -20, 4000);
                    return;
                }

                // The current selection is captured before the album list is rebuilt and reapplied
                // afterwards, so switching to this tab keeps the selected albums.
                objSelectedObjects = albumListView.SelectedObjects;
                PendingIndex = -3;
                albumListView.BuildList();
                albumListView.SelectedObjects = objSelectedObjects;
            }
        }

        private void OnViewTimerTick(object sender, EventArgs e)
        {
            if (ArtworkView.Items.Count > 0)
            {
                // The tooltip is set only while the view has items and PendingCount is positive,
                // and each such tick uses one count. With PendingCount 3 it is set on three ticks,
                // then not again until the count is raised elsewhere.
                if (PendingCount > 0)
                {
                    ImageToolTip.SetToolTip(ArtworkView, StringTable.ReadString(10809));
                    PendingCount--;
                }
            }
        }

        private void OnClearStatusTooltip(object sender, EventArgs e)
        {
            // Resets the artwork view tooltip that the timer tick sets.
            ImageToolTip.SetToolTip(ArtworkView, "");
        }

        private void OnMetadataSelectionChanged(object sender, EventArgs e)
        {
        }

        private void OnLibrarySelectionChanged(object sender, EventArgs e)
        {
        }

        private void OnLabelHover(object sender, EventArgs e)
        {
            Label label = sender as Label;
            if (label != null)
            {
                // Hidden labels are skipped. Visible ones show their full text after 100 ms and
                // keep it for 15 seconds, which helps when the text is cut off.
                if (label.Visible)
                {
                    LabelToolTip.InitialDelay = 100;
                    LabelToolTip.AutoPopDelay = 15000;
                    LabelToolTip.SetToolTip(label, label.Text);
                }
            }
        }
        #endregion

        #region Start - Help links + Social links
        public static void AsyncOpenURL(string URLString, System.Windows.Forms.Form frm)
        {
            // The URL and owner form are packed into a holder object whose FinallyOpenURL runs on
            // a new thread, so the calling UI thread does not wait while the URL opens.
            OpenURL_Public openURLobj = new OpenURL_Public();
            openURLobj.ownerForm = frm;
            openURLobj.strURL = URLString;
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(openURLobj.FinallyOpenURL));
            thread.Start();
        }

        private void OnSupportClicked(object sender, EventArgs e)
        {
            // This reads the same string-table entry as OnHomepageClicked, so both open the same
            // address.
            AsyncOpenURL(StringTable.ReadString(4134), this);
        }

        private void OnWebsiteClicked(object sender, EventArgs e)
        {
            AsyncOpenURL(StringTable.ReadString(10896), this);
        }

        private void OnHomepageClicked(object sender, EventArgs e)
        {
            AsyncOpenURL(StringTable.ReadString(4134), this);
        }

        private void OnContactClicked(object sender, EventArgs e)
        {
            // The help file path is the startup folder joined with a string-table entry. This
            // handler opens the file at its default page, while the two link handlers below open
            // specific topics.
            Help.ShowHelp(this, Path.Combine(Application.StartupPath, StringTable.ReadString(10953)));
        }

        private void OnHelpLinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The same help file is opened at a topic named by its own string-table entry.
            Help.ShowHelp(this, Path.Combine(Application.StartupPath, StringTable.ReadString(10953)), HelpNavigator.Topic, StringTable.ReadString(10980));
        }

        private void OnGuideLinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // This uses the same file as the handler above but a different topic entry.
            Help.ShowHelp(this, Path.Combine(Application.StartupPath, StringTable.ReadString(10953)), HelpNavigator.Topic, StringTable.ReadString(11045));
        }
        #endregion
    }
}
