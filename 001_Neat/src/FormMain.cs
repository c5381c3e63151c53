/*
 * Sets up the main window of a song-library tool: song and album list views, an artwork candidate
 * view, and progress bars for library, artwork, metadata, scan and export work. The constructor
 * stores the licence flags and subscribes to metadata-fetch progress before any UI setup runs.
 * InitializeUi then configures the song list, the busy animation and the artwork view, in that
 * order. Per-song results live in mapMetaData; GetMetaData reads them and FormatMetaDataCell turns
 * each result's status into an icon beside the song name, while busyAnimation animates the same
 * column for songs whose fetch is pending.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using BrightIdeasSoftware;
using iTunesLib;
using Manina.Windows.Forms;
using PLUSManaged;
using Singletons;

using ProgressODoom;

using System.Media;
using System.Web;

namespace Neat {
    public partial class FormMain : Form {
        #region Image Decorations

        /// <summary>
        /// Four shared status icons, built once in ConfigureSongList and reused for every cell, so
        /// they are null until that method has run.
        /// </summary>
        private ImageDecoration StatusOkDecoration;
        private ImageDecoration StatusNoDataDecoration;
        private ImageDecoration StatusFailedDecoration;
        private ImageDecoration StatusReviewDecoration;

        #endregion

        /// <summary>
        /// Songs currently shown in the list, kept apart from the full library so that filtering
        /// does not replace the library.
        /// </summary>
        private IList<Song> displayedSongs;

        #region ANIMATIONS
        private AnimationHelper busyAnimation;
        #endregion

        #region LIST MANAGEMENT
        /// <summary>
        /// Typed wrapper over songListView2, so code can work with Song objects instead of untyped
        /// rows.
        /// </summary>
        private TypedObjectListView<Song> songListView;
        #endregion

        private ImageDecoration fetchingOverlay;
        private ThumbnailLoader artworkRequest;
        private ThumbnailLoader albumSortComparer;
        private Image HeaderImage;
        private Image FooterImage;
        private Image PlayImage;
        private Image PauseImage;
        private Image NextImage;
        private Image PreviousImage;
        private Image ShuffleImage;
        private Image RepeatImage;
        private Image VolumeImage;
        private Image MuteImage;
        private string currentArtworkPath;
        private AlbumArtWorker albumArtWorker;
        private TypedObjectListView<Album> albumListView2;

        public ClientLicense m_license;
        public bool isFullVersion;

        private bool internetSuccessful;
        private bool HasLicense;
        private bool IsTrialMode;
        private SongLibrary library;
        private bool IsExitOfferPending;
        private bool IsExitOfferDismissed;

        private IContainer components;
        private Panel detailsPanel;
        private FastObjectListView songListView2;
        private Label songTitleLabel;
        private Button importButton;
        private TextBox titleBox;
        private Label artistLabel;
        private Label albumLabel;
        private Label yearLabel;
        private TextBox artistTextBox;
        private TextBox albumTextBox;
        private TextBox albumBox;
        private OLVColumn statusColumn;
        private OLVColumn titleColumn;
        private OLVColumn artistColumn;
        private ToolTip toolTip;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel songCountLabel;
        private MenuStrip menuStrip;
        private ToolStripMenuItem fileMenuItem;
        private ToolStripSeparator fileMenuSeparator;
        private ToolStripMenuItem openMenuItem;
        private ToolStripMenuItem exitMenuItem;
        private ToolStripMenuItem helpMenuItem;
        private ToolStripStatusLabel connectionStatusLabel;
        private Button fetchButton;
        private OLVColumn albumColumn;
        private ImageList iconImageList;
        private ToolStripMenuItem exportMenuItem;
        private TabControl mainTabControl;
        private TabPage ArtworkTab;
        private OLVColumn durationColumn;
        private TabPage MetadataTab;
        private FastObjectListView albumListView;
        private OLVColumn albumNameColumn;
        private OLVColumn albumArtistColumn;
        private OLVColumn albumYearColumn;
        private OLVColumn albumTrackCountColumn;
        private Label statusLabel;
        private Label albumArtistLabel;
        private PictureBox albumArtPictureBox;
        private PictureBox logoBox;
        private PictureBox volumePictureBox;
        private OLVColumn pathColumnAlbum;
        private Button resumeButton;
        private Button removeButton;
        private Button actionButton;
        private Label progressLabel;
        private Button saveButton;
        private Button cancelButton;
        private Button fetchButton2;
        private Label genreLabel;
        private Label trackLabel;
        private Label discLabel;
        private Label commentLabel;
        private OLVColumn nameColumn;
        private ComboBox sortComboBox;
        private TextBox filterTextBox;
        private Button searchButton;
        private ToolTip TabToolTip;
        private ToolTip ImageToolTip;
        private Button nextButton;
        private Button exportButton;
        private Button playButton;
        private Label elapsedLabel;
        private PictureBox coverPictureBox;
        private Button clearFilterButton;
        private ComboBox fieldComboBox;
        private TextBox pathTextBox;
        private Label pathLabel;
        private PictureBox waveformPictureBox;
        private Label lengthLabel;
        private PictureBox logoPictureBox;
        private Label bitrateLabel;
        private Label sampleRateLabel;
        private Label artworkInfoLabel;
        private PictureBox thumbnailPictureBox;
        private ImageListView ArtworkView;
        private PictureBox prevPictureBox;
        private PictureBox nextPictureBox;
        private PictureBox folderPictureBox;
        private Label folderLabel;
        private ToolStripStatusLabel fetchStatusLabel;
        private Button browseButton;
        private PictureBox browsePictureBox;
        private Label albumCountLabel;
        private Label browseTitleLabel;
        private ToolTip LabelToolTip;
        private ProgressBarEx LibraryProgress;
        private GradientBackgroundPainter gradientBackgroundPainter;
        private PlainBorderPainter plainBorderPainter;
        private PlainProgressPainter plainProgressPainter;
        private StripedProgressPainter stripedProgressPainter;
        private ProgressBarEx ArtworkProgress;
        private ProgressBarEx MetadataProgress;
        private ProgressBarEx ScanProgress;
        private ProgressBarEx ExportProgress;
        private ProgressBarEx albumProgressBar;
        private ImageList skinImageList;
        private ToolTip StatusToolTip;
        private ToolStripMenuItem editMenuItem;
        private ToolStripSeparator editMenuSeparator;
        private ToolStripMenuItem copyMenuItem;
        private ToolStripMenuItem contactMenuItem;
        private ToolStripMenuItem supportMenuItem;
        private ToolStripMenuItem homepageMenuItem;
        private ToolStripSeparator helpMenuSeparator;
        private ToolStripMenuItem aboutMenuItem;
        private Button closeButton;
        private Label skinLabel;
        private TelsaNex.OSSkin.OSSkin skin;
        private PictureBox skinPictureBox;
        private LinkLabel FirstLinkLabel;
        private LinkLabel SecondLinkLabel;
        private Label versionLabel;
        private PictureBox logoBannerPictureBox;
        private PictureBox footerPictureBox;

        /// <summary>
        /// Both start empty rather than null, so they can be compared with new input without a null
        /// check.
        /// </summary>
        private string lastSearchText = String.Empty;
        private string lastFolderPath = String.Empty;

        private MetaDataFetchManager metaDataFetchManager = new MetaDataFetchManager();
        /// <summary>
        /// Fetched metadata keyed by Song. The key is the Song object, so a song with no entry
        /// counts as having no metadata yet and shows no status icon.
        /// </summary>
        public Dictionary<Song, MetaData> mapMetaData = new Dictionary<Song, MetaData>();

        private int PendingIndex = -3;
        private int lastFilterColumnIndex = -3;

        private ArtWorkFetchManager artWorkFetchManager = new ArtWorkFetchManager();
        /// <summary>
        /// Per-user data folder for the app: the user app-data path joined with a name read from
        /// the string table.
        /// </summary>
        private string appDataFolder = Path.Combine(Application.UserAppDataPath, StringTable.ReadString(17434));
        private int FreeSongLimit = 100;
        private int pageSize = 50;
        private UserPreferences preferences = new UserPreferences();
        private int PendingCount = 3;

        /// <summary>
        /// InitializeComponent must run before the progress handler is attached and before
        /// InitializeUi, because both use controls it creates.
        /// </summary>
        public FormMain(ClientLicense license, bool isFullVer) {
            m_license       = license;
            isFullVersion   = isFullVer;
            InitializeComponent();
            // The handler is attached once here, so each progress event from metaDataFetchManager
            // reaches the form exactly once for the form's lifetime.
            metaDataFetchManager.ProgressChanged += new System.EventHandler<MetaDataEventArgs>(DownloadMetaData_ProgressChanged);
        }

        private void InitializeUi() {
            // The song list is set up first because it builds the status decorations that
            // FormatMetaDataCell adds as soon as rows are drawn.
            ConfigureSongList();
            ConfigureBusyAnimation();
            InitializeArtworkView();
            // Picks the first filter field by default; this throws if the combo box has no items,
            // so the designer must supply at least one.
            fieldComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// The candidate view starts as it is with no album selected: empty, with no message.
        /// </summary>
        private void InitializeArtworkView() {
            ArtworkView.Items.Clear();
            albumArtistLabel.Text = "";
            albumArtistLabel.Visible = false;
        }

        #region Meta Data

        private void ConfigureSongList() {
            // GenerateAspectGetters fills in typed getters for the columns; nameColumn's getter is
            // replaced afterwards, below.
            songListView = new TypedObjectListView<Song>(songListView2);
            songListView.GenerateAspectGetters();
            songListView2.SmallImageList = iconImageList;
            // ObjectListView raises FormatCell only when UseCellFormatEvents is true, so without
            // this line no status icons would appear.
            songListView2.UseCellFormatEvents = true;
            songListView2.FormatCell += new EventHandler<FormatCellEventArgs>(FormatMetaDataCell);

            // Each icon is looked up by key in iconImageList; 255 draws it fully opaque, and
            // MiddleLeft places it at the cell's left edge.
            StatusOkDecoration =        new ImageDecoration(iconImageList.Images[StringTable.ReadString(1409)], 255, ContentAlignment.MiddleLeft);
            StatusNoDataDecoration =    new ImageDecoration(iconImageList.Images[StringTable.ReadString(1034)], 255, ContentAlignment.MiddleLeft);
            StatusFailedDecoration =    new ImageDecoration(iconImageList.Images[StringTable.ReadString(1047)], 255, ContentAlignment.MiddleLeft);
            StatusReviewDecoration =    new ImageDecoration(iconImageList.Images[StringTable.ReadString(993)], 255, ContentAlignment.MiddleLeft);

            // Assigned after GenerateAspectGetters so these delegates, not the generated ones, are
            // what the columns use.
            statusColumn.ImageGetter = new ImageGetterDelegate(GetITunesSongKey);
            nameColumn.AspectGetter = new AspectGetterDelegate(GetSongMetaData);

            // A null state means no saved layout exists, and the designer layout is kept as it is.
            byte[] state = LayoutManager.Load(this).SongListState;
            if (state != null) {
                songListView2.RestoreState(state);
            }

            // Set after RestoreState, so this fixed column order wins over any order stored in the
            // saved layout, while other saved settings are kept.
            nameColumn.DisplayIndex = 0;
            statusColumn.DisplayIndex = 1;
            titleColumn.DisplayIndex = 2;
            artistColumn.DisplayIndex = 3;
            albumColumn.DisplayIndex = 4;
        }

        /// <summary>
        /// Listview FormatCell callback.
        /// </summary>
        private void FormatMetaDataCell(object sender, FormatCellEventArgs ce) {

            // Only the name cell carries status icons; cells in every other column are left
            // untouched.
            if (ce.ColumnIndex == nameColumn.Index) {
                Song song = (Song)ce.Model;
                MetaData md = GetMetaData(song);
                // A song with no map entry is treated as MetaDataStatus.None, which falls through
                // to the final branch.
                MetaDataStatus status = (md != null ? md.Status : MetaDataStatus.None);

                // Statuses fall into four icon groups: success; no data or missing file; lookup or
                // general failure; and accepted or rejected, which share the review icon.
                if (status == MetaDataStatus.Success) {
                    ce.SubItem.Decorations.Add(StatusOkDecoration);
                } else if (status == MetaDataStatus.Failed_NoData || status == MetaDataStatus.Failed_MissingFile) {
                    ce.SubItem.Decorations.Add(StatusNoDataDecoration);
                } else if (status == MetaDataStatus.Failed_Lookup || status == MetaDataStatus.Failed) {
                    ce.SubItem.Decorations.Add(StatusFailedDecoration);
                } else if (status == MetaDataStatus.Accepted || status == MetaDataStatus.Rejected) {
                    ce.SubItem.Decorations.Add(StatusReviewDecoration);
                } else {
                    // Any status outside the four groups, such as None for a song never fetched,
                    // clears all decorations so the cell shows no icon.
                    ce.SubItem.Decorations.Clear();
                }
            }
        }

        /// <summary>
        /// The animation runs on nameColumn, the same column that holds the status icons, so a
        /// pending fetch and its result appear in one place.
        /// </summary>
        private void ConfigureBusyAnimation() {
            busyAnimation = new AnimationHelper();
            busyAnimation.Column = nameColumn;
            // The composite resource image is split into 16x16 frames for the spinner.
            busyAnimation.SetCompositeAnimationImage(global::Neat.Properties.Resources.process_working, new Size(16, 16), 32);
            // IsSongFetchPending is asked for each row whether that row should animate, so no
            // per-row animation state is kept here.
            busyAnimation.IsAnimatingGetter = new IsAnimatingDelegate(IsSongFetchPending);
            busyAnimation.Start();
        }

        /// <summary>
        /// Gets the associated metadata for the song.
        /// </summary>
        private MetaData GetMetaData(Song song) {
            // The null check is needed because Dictionary.ContainsKey throws on a null key; a null
            // song returns null instead.
            if (song != null) {
                // ContainsKey before the indexer avoids a KeyNotFoundException, so a song with no
                // entry yields null, which callers treat as no status.
                if (mapMetaData.ContainsKey(song)) {
                    return mapMetaData[song];
                }
            }
            return null;
        }
        #endregion
    }
}
