/*
 * Part of the main form that drives its status bar, window placement and license text, and routes
 * songs into the library. Saved preferences are loaded before the window is placed and written
 * back after the list view states, checked songs and window bounds are gathered. The connection,
 * fetch and item count labels are refreshed from network availability, the fetch managers and the
 * list views, and the fetch and count labels switch source on the selected tab. Library failures
 * are reported to the user in message boxes, not thrown on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using BrightIdeasSoftware;


namespace Neat
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Without full version this returns "Limited Trial" before clicense is read; otherwise
        /// clicense must not be null. Fields that are empty or the literal "null" are skipped.
        /// Example: Email "a@b", Company "X" gives "Active, a@b, X", while an empty Email with
        /// Company "X" gives " SN: , X". The short form ignores the built text and uses only
        /// clicense.ToString().
        /// </summary>
        public static string GetLicenseStatusString(ClientLicense clicense, bool isFullV, bool getdetialed)
        {
            
            if (!isFullV)
            {
                return "Limited Trial";
            }

            StringBuilder sb = new StringBuilder();

            if (clicense.Email != "")
            {
                if (clicense.Email != "null")
                {
                    sb.Append("Active, ");
                    sb.Append(clicense.Email);
                }
            }

            if (clicense.Company != "")
            {
                if (clicense.Company != "null")
                {
                    if (sb.Length == 0)
                    {
                        sb.Append(" SN: ");
                    }
                    sb.Append(", ");
                    sb.Append(clicense.Company);
                }
            }

            if (clicense.RegTill != "")
            {
                if (clicense.RegTill != "null")
                {
                    if (sb.Length == 0)
                    {
                        sb.Append(" SN: ");
                    }
                    sb.Append(", ");
                    sb.Append(String.Format("Until: {0}", clicense.RegTill));
                }
            }

            if (clicense.SensorId != "")
            {
                if (clicense.SensorId != "null")
                {
                    // SensorId goes on its own line when other fields came first, else after the "
                    // SN: , " prefix.
                    if (sb.Length == 0)
                    {
                        sb.Append(" SN: ");
                        sb.Append(", ");
                        sb.Append(clicense.SensorId);
                    }
                    else
                    {
                        sb.Append(Environment.NewLine);
                        sb.Append(clicense.SensorId);
                    }
                }
            }

            // A non-empty text always ends in a line break, which falls before the " | License"
            // part in the detailed form.
            if (sb.Length != 0)
            {
                sb.Append(Environment.NewLine);
            }

            string retstring = null;
            if (getdetialed == true)
            {
                sb.Append(String.Format(" | License [{0}]", clicense.ToString()));
                // {0} is a line break, so "Neat" sits on its own line above the registration text.
                retstring = String.Format("Neat {0}. Registered{1}.", Environment.NewLine, sb.ToString());
            }
            else
            {
                retstring = String.Format("Registered{0}.", clicense.ToString());
            }

            return retstring;
        }


        /// <summary>
        /// The worker runs cu.theWork on a background thread and returns at once; no progress,
        /// cancellation or completion handler is wired, so nothing comes back to the form.
        /// </summary>
        public void DoChecktheUpdater()
        {

            ChecktheUpdater cu = new ChecktheUpdater();
            cu.WorkerReportsProgress = false;

            cu.DoWork += new DoWorkEventHandler(cu.theWork);
            cu.WorkerSupportsCancellation = false;
            cu.RunWorkerAsync();
        }

        

        public UserPreferences Preferences
        {
            get { return preferences; }
        }

        
        
        

        /// <summary>
        /// The immediate UpdateConnectionStatus call sets the label for the current state, since
        /// the event only fires on a later change.
        /// </summary>
        private void SubscribeToNetworkChanges()
        {

            NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(OnNetworkAvailabilityChanged);

            UpdateConnectionStatus();

        }

        /// <summary>
        /// Preferences must be loaded before any saved value is read. The library application is
        /// set to iTunes whatever was stored.
        /// </summary>
        private void RestoreWindowLocation()
        {
            Preferences.Load();

            Preferences.LibraryApplication = LibraryApplication.ITunes;

            Size __ApplicationArgSize=Preferences.MainWindowSize;
            // A width of zero or less means no usable saved size, so the designer size is kept.
            if (__ApplicationArgSize.Width > 0)
            {
                this.Size=__ApplicationArgSize;
            }

            // Position on screen of the form.

            Point __ApplicationArgPosition=Preferences.MainWindowLocation;
            bool __ApplicationArgPositionInBounds = false;
            foreach(Screen _Screen1 in Screen.AllScreens)
            {

                Rectangle workingArea = _Screen1.WorkingArea;

                // Shrinking each working area by 32 pixels on the right and bottom rejects a saved
                // corner too near those edges. Example: on a 1920x1040 area at 0,0, x must be
                // below 1888 and y below 1008.
                workingArea.Width  = workingArea.Width-32; 

                workingArea.Height = workingArea.Height-32; 

                if (workingArea.Contains(__ApplicationArgPosition))
                {
                    __ApplicationArgPositionInBounds = true;
                    break;
                }
            }

            if (__ApplicationArgPositionInBounds)
            {
                this.Location = __ApplicationArgPosition;
            }
            else
            {
                // A saved corner on no screen, such as one left by a detached monitor, falls back
                // to centring.
                this.StartPosition = FormStartPosition.CenterScreen;
            }

            if (Preferences.IsMainWindowMaximized)
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// List layout and checked songs are stored together with the window bounds in one Save
        /// call.
        /// </summary>
        private void SaveWindowLocation()
        {
            Preferences.MetaDataListViewState = songListView2.SaveState();
            preferences.AlbumListViewState = albumListView.SaveState();
            preferences.CheckedSongsMetadata = GetDecidedSongIds();
            Preferences.IsMainWindowMaximized = this.WindowState == FormWindowState.Maximized;

            if (Preferences.IsMainWindowMaximized)
            {
                // When maximized, RestoreBounds holds the normal size and position, so those are
                // stored and the form can later be maximized from a sensible restore size.
                Rectangle restoreBounds = this.RestoreBounds;
                Preferences.MainWindowLocation = restoreBounds.Location;
                Preferences.MainWindowSize = restoreBounds.Size;
            }
            else
            {
                Preferences.MainWindowLocation = this.DesktopLocation;
                Preferences.MainWindowSize = this.Size;
            }

            Preferences.Save();
        }

        private void UpdateConnectionStatus()
        {
            // IsTrialMode takes the network availability value: true clears the label, false shows
            // the offline icon and text.
            IsTrialMode = NetworkInterface.GetIsNetworkAvailable();

            if (IsTrialMode)
            {
                connectionStatusLabel.Image = null;
                connectionStatusLabel.Text = "";
                return;
            }

            connectionStatusLabel.Image = Properties.Resources.Network_30x16;

            connectionStatusLabel.Text = "Neat is in offline mode";
        }

        private void UpdateFetchStatus()
        {
            // Tab 0 reports the metadata manager, other tabs the artwork manager. Example: 3
            // artworks and 2 metadata items outstanding show ">5".
            if (mainTabControl.SelectedIndex == 0)
            {
                if (metaDataFetchManager.ArtworksOutStanding == 0)
                {
                    if (metaDataFetchManager.MetaDataOutstanding == 0)
                    {
                        fetchStatusLabel.Image = null;
                        fetchStatusLabel.Text = "";
                        return;
                    }
                }
                fetchStatusLabel.Image = iconImageList.Images["Downloading Images"];
                fetchStatusLabel.Text = String.Format(">{0}", (metaDataFetchManager.ArtworksOutStanding + metaDataFetchManager.MetaDataOutstanding));
                return;
            }

            // The label is cleared when the artwork manager is stopped or has nothing queued, even
            // if counts remain.
            if (!artWorkFetchManager.IsRunning || artWorkFetchManager.IsEmpty)
            {
                fetchStatusLabel.Image = null;
                fetchStatusLabel.Text = "";
                return;
            }

            fetchStatusLabel.Image = iconImageList.Images["Downloading Images"];
            // Pending work is outstanding plus retrieved minus processed. Example: 4 + 6 - 5 shows
            // ">5".
            fetchStatusLabel.Text = String.Format(">{0}", (artWorkFetchManager.ResultsOutstanding + artWorkFetchManager.ResultsRetrieved - artWorkFetchManager.ResultsProcessed));
        }

        private void UpdateItemCounts()
        {
            if (mainTabControl.SelectedIndex == 0)
            {
                // Shows selected of total, such as ">2 of 10"; only the song list count on tab 0
                // carries the ">" prefix.
                songCountLabel.Text = String.Format(">{0} of {1}", songListView2.SelectedItems.Count, songListView2.GetItemCount());
                return;
            }

            songCountLabel.Text = String.Format("{0} of {1}", albumListView.SelectedItems.Count, albumListView.GetItemCount());
        }


        /// <summary>
        /// A null song is ignored. The view is refreshed only when addObject reports true, but
        /// updateObject runs for every song, new or already present.
        /// </summary>
        private void AddSongToLibrary(Song theSong)
        {
            if (theSong == null) return;

            try
            {
                if (library.addObject(theSong))
                {
                    library.Refresh();
                }
                library.updateObject(theSong);
            }
            catch (Exception)
            {
                // If showing the first message throws, such as while reading the song's path, a
                // general message is shown instead, so no exception leaves this method.
                try
                {
                    int lcid = Thread.CurrentThread.CurrentCulture.LCID;
                    DialogResult dialResult = MessageBox.Show(this, string.Format("Song failed to load {0}.", theSong.FullPath), "MessageBoxNeatError", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                catch (Exception)
                {
                    DialogResult dialResult = MessageBox.Show(this, "Unknown error refreshing library UI. There may be a problem reading the library songs.", "MessageBoxNeatError", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Only library.Refresh is called here; any failure is shown in a message box, with a
        /// second, fixed message if the first dialog throws.
        /// </summary>
        private void SaveSongLibrary()
        {
            try
            {
                library.Refresh();
            }
            catch (Exception)
            {
                try
                {
                    int lcid = Thread.CurrentThread.CurrentCulture.LCID;
                    DialogResult dialResult = MessageBox.Show(this, "theApplicationMustClose", "MessageBoxNeatError", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                catch (Exception)
                {
                    DialogResult dialResult = MessageBox.Show(this, "There was an error loading song information from iTunes", "MessageBoxNeatError", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Scrolls the view so the first selected item is at the top; selection is left unchanged
        /// and nothing happens when no item is selected.
        /// </summary>
        void SelectFirstItem(BrightIdeasSoftware.ObjectListView theView)
        {
            if (theView.SelectedItems.Count > 0)
            {
                theView.TopItem = theView.SelectedItems[0];
            }
        }
    }
}
