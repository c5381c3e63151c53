namespace Neat
{
    partial class FormMain
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contactMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.supportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.homepageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.songCountLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.fetchStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.connectionStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.ArtworkTab = new System.Windows.Forms.TabPage();
            this.fieldComboBox = new System.Windows.Forms.ComboBox();
            this.pathTextBox = new System.Windows.Forms.TextBox();
            this.clearFilterButton = new System.Windows.Forms.Button();
            this.fetchButton = new System.Windows.Forms.Button();
            this.folderPictureBox = new System.Windows.Forms.PictureBox();
            this.folderLabel = new System.Windows.Forms.Label();
            this.songListView2 = new BrightIdeasSoftware.FastObjectListView();
            this.nameColumn = new BrightIdeasSoftware.OLVColumn();
            this.statusColumn = new BrightIdeasSoftware.OLVColumn();
            this.titleColumn = new BrightIdeasSoftware.OLVColumn();
            this.artistColumn = new BrightIdeasSoftware.OLVColumn();
            this.albumColumn = new BrightIdeasSoftware.OLVColumn();
            this.durationColumn = new BrightIdeasSoftware.OLVColumn();
            this.skinPictureBox = new System.Windows.Forms.PictureBox();
            this.skinLabel = new System.Windows.Forms.Label();
            this.FirstLinkLabel = new System.Windows.Forms.LinkLabel();
            this.volumePictureBox = new System.Windows.Forms.PictureBox();
            this.coverPictureBox = new System.Windows.Forms.PictureBox();
            this.thumbnailPictureBox = new System.Windows.Forms.PictureBox();
            this.songTitleLabel = new System.Windows.Forms.Label();
            this.titleBox = new System.Windows.Forms.TextBox();
            this.artistLabel = new System.Windows.Forms.Label();
            this.artistTextBox = new System.Windows.Forms.TextBox();
            this.albumLabel = new System.Windows.Forms.Label();
            this.albumTextBox = new System.Windows.Forms.TextBox();
            this.yearLabel = new System.Windows.Forms.Label();
            this.albumBox = new System.Windows.Forms.TextBox();
            this.discLabel = new System.Windows.Forms.Label();
            this.lengthLabel = new System.Windows.Forms.Label();
            this.nextPictureBox = new System.Windows.Forms.PictureBox();
            this.genreLabel = new System.Windows.Forms.Label();
            this.trackLabel = new System.Windows.Forms.Label();
            this.commentLabel = new System.Windows.Forms.Label();
            this.pathLabel = new System.Windows.Forms.Label();
            this.saveButton = new System.Windows.Forms.Button();
            this.fetchButton2 = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.LibraryProgress = new ProgressODoom.ProgressBarEx();
            this.elapsedLabel = new System.Windows.Forms.Label();
            this.nextButton = new System.Windows.Forms.Button();
            this.playButton = new System.Windows.Forms.Button();
            this.exportButton = new System.Windows.Forms.Button();
            this.ArtworkProgress = new ProgressODoom.ProgressBarEx();
            this.importButton = new System.Windows.Forms.Button();
            this.browseButton = new System.Windows.Forms.Button();
            this.prevPictureBox = new System.Windows.Forms.PictureBox();
            this.waveformPictureBox = new System.Windows.Forms.PictureBox();
            this.MetadataTab = new System.Windows.Forms.TabPage();
            this.sortComboBox = new System.Windows.Forms.ComboBox();
            this.filterTextBox = new System.Windows.Forms.TextBox();
            this.searchButton = new System.Windows.Forms.Button();
            this.resumeButton = new System.Windows.Forms.Button();
            this.browsePictureBox = new System.Windows.Forms.PictureBox();
            this.browseTitleLabel = new System.Windows.Forms.Label();
            this.albumCountLabel = new System.Windows.Forms.Label();
            this.albumListView = new BrightIdeasSoftware.FastObjectListView();
            this.albumNameColumn = new BrightIdeasSoftware.OLVColumn();
            this.albumArtistColumn = new BrightIdeasSoftware.OLVColumn();
            this.albumYearColumn = new BrightIdeasSoftware.OLVColumn();
            this.albumTrackCountColumn = new BrightIdeasSoftware.OLVColumn();
            this.pathColumnAlbum = new BrightIdeasSoftware.OLVColumn();
            this.logoBox = new System.Windows.Forms.PictureBox();
            this.statusLabel = new System.Windows.Forms.Label();
            this.albumProgressBar = new ProgressODoom.ProgressBarEx();
            this.MetadataProgress = new ProgressODoom.ProgressBarEx();
            this.detailsPanel = new System.Windows.Forms.Panel();
            this.logoBannerPictureBox = new System.Windows.Forms.PictureBox();
            this.albumArtPictureBox = new System.Windows.Forms.PictureBox();
            this.versionLabel = new System.Windows.Forms.Label();
            this.SecondLinkLabel = new System.Windows.Forms.LinkLabel();
            this.sampleRateLabel = new System.Windows.Forms.Label();
            this.bitrateLabel = new System.Windows.Forms.Label();
            this.artworkInfoLabel = new System.Windows.Forms.Label();
            this.removeButton = new System.Windows.Forms.Button();
            this.ExportProgress = new ProgressODoom.ProgressBarEx();
            this.progressLabel = new System.Windows.Forms.Label();
            this.actionButton = new System.Windows.Forms.Button();
            this.ScanProgress = new ProgressODoom.ProgressBarEx();
            this.albumArtistLabel = new System.Windows.Forms.Label();
            this.ArtworkView = new Manina.Windows.Forms.ImageListView();
            this.closeButton = new System.Windows.Forms.Button();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.footerPictureBox = new System.Windows.Forms.PictureBox();
            this.iconImageList = new System.Windows.Forms.ImageList(this.components);
            this.skinImageList = new System.Windows.Forms.ImageList(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.TabToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.ImageToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.LabelToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.StatusToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.gradientBackgroundPainter = new ProgressODoom.GradientBackgroundPainter();
            this.plainBorderPainter = new ProgressODoom.PlainBorderPainter();
            this.plainProgressPainter = new ProgressODoom.PlainProgressPainter();
            this.stripedProgressPainter = new ProgressODoom.StripedProgressPainter();
            this.skin = new TelsaNex.OSSkin.OSSkin(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.skin)).BeginInit();
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.mainTabControl.SuspendLayout();
            this.ArtworkTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.folderPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coverPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thumbnailPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prevPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.waveformPictureBox)).BeginInit();
            this.MetadataTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.browsePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoBox)).BeginInit();
            this.detailsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoBannerPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.albumArtPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.footerPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.helpMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1000, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openMenuItem,
            this.exportMenuItem,
            this.fileMenuSeparator,
            this.exitMenuItem});
            this.fileMenuItem.Name = "fileMenuItem";
            this.fileMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileMenuItem.Text = "&File";
            // 
            // openMenuItem
            // 
            this.openMenuItem.Name = "openMenuItem";
            this.openMenuItem.Size = new System.Drawing.Size(200, 22);
            this.openMenuItem.Text = "&Load iTunes Library";
            this.openMenuItem.Click += new System.EventHandler(this.OnRefreshRequested);
            // 
            // exportMenuItem
            // 
            this.exportMenuItem.Enabled = false;
            this.exportMenuItem.Name = "exportMenuItem";
            this.exportMenuItem.Size = new System.Drawing.Size(200, 22);
            this.exportMenuItem.Text = "&Export";
            // 
            // fileMenuSeparator
            // 
            this.fileMenuSeparator.Name = "fileMenuSeparator";
            this.fileMenuSeparator.Size = new System.Drawing.Size(197, 6);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Size = new System.Drawing.Size(200, 22);
            this.exitMenuItem.Text = "E&xit";
            this.exitMenuItem.Click += new System.EventHandler(this.OnAboutClicked);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editMenuItem,
            this.editMenuSeparator,
            this.copyMenuItem,
            this.contactMenuItem,
            this.supportMenuItem,
            this.homepageMenuItem,
            this.helpMenuSeparator,
            this.aboutMenuItem});
            this.helpMenuItem.Name = "helpMenuItem";
            this.helpMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpMenuItem.Text = "&Help";
            // 
            // editMenuItem
            // 
            this.editMenuItem.Name = "editMenuItem";
            this.editMenuItem.Size = new System.Drawing.Size(180, 22);
            this.editMenuItem.Text = "&Help Topics";
            this.editMenuItem.Click += new System.EventHandler(this.OnContactClicked);
            // 
            // editMenuSeparator
            // 
            this.editMenuSeparator.Name = "editMenuSeparator";
            this.editMenuSeparator.Size = new System.Drawing.Size(177, 6);
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Name = "copyMenuItem";
            this.copyMenuItem.Size = new System.Drawing.Size(180, 22);
            this.copyMenuItem.Text = "&Buy Now...";
            this.copyMenuItem.Click += new System.EventHandler(this.OnWebsiteClicked);
            // 
            // contactMenuItem
            // 
            this.contactMenuItem.Name = "contactMenuItem";
            this.contactMenuItem.Size = new System.Drawing.Size(180, 22);
            this.contactMenuItem.Text = "&Activate...";
            this.contactMenuItem.Click += new System.EventHandler(this.OnActivateOnlineClicked);
            // 
            // supportMenuItem
            // 
            this.supportMenuItem.Name = "supportMenuItem";
            this.supportMenuItem.Size = new System.Drawing.Size(180, 22);
            this.supportMenuItem.Text = "&Support";
            this.supportMenuItem.Click += new System.EventHandler(this.OnSupportClicked);
            // 
            // homepageMenuItem
            // 
            this.homepageMenuItem.Name = "homepageMenuItem";
            this.homepageMenuItem.Size = new System.Drawing.Size(180, 22);
            this.homepageMenuItem.Text = "Home&page";
            this.homepageMenuItem.Click += new System.EventHandler(this.OnHomepageClicked);
            // 
            // helpMenuSeparator
            // 
            this.helpMenuSeparator.Name = "helpMenuSeparator";
            this.helpMenuSeparator.Size = new System.Drawing.Size(177, 6);
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Size = new System.Drawing.Size(180, 22);
            this.aboutMenuItem.Text = "&About...";
            this.aboutMenuItem.Click += new System.EventHandler(this.OnRegisterClicked);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.songCountLabel,
            this.fetchStatusLabel,
            this.connectionStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 678);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1000, 22);
            this.statusStrip.TabIndex = 2;
            // 
            // songCountLabel
            // 
            this.songCountLabel.Name = "songCountLabel";
            this.songCountLabel.Size = new System.Drawing.Size(120, 17);
            this.songCountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fetchStatusLabel
            // 
            this.fetchStatusLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.fetchStatusLabel.Name = "fetchStatusLabel";
            this.fetchStatusLabel.Size = new System.Drawing.Size(700, 17);
            this.fetchStatusLabel.Spring = true;
            this.fetchStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // connectionStatusLabel
            // 
            this.connectionStatusLabel.Name = "connectionStatusLabel";
            this.connectionStatusLabel.Size = new System.Drawing.Size(150, 17);
            this.connectionStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mainTabControl
            // 
            this.mainTabControl.Controls.Add(this.ArtworkTab);
            this.mainTabControl.Controls.Add(this.MetadataTab);
            this.mainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTabControl.Location = new System.Drawing.Point(0, 24);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.Size = new System.Drawing.Size(1000, 654);
            this.mainTabControl.TabIndex = 1;
            this.mainTabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.OnTabSelecting);
            this.mainTabControl.SelectedIndexChanged += new System.EventHandler(this.OnArtworkTabShown);
            // 
            // ArtworkTab
            // 
            this.ArtworkTab.Controls.Add(this.skinPictureBox);
            this.ArtworkTab.Controls.Add(this.skinLabel);
            this.ArtworkTab.Controls.Add(this.FirstLinkLabel);
            this.ArtworkTab.Controls.Add(this.fieldComboBox);
            this.ArtworkTab.Controls.Add(this.pathTextBox);
            this.ArtworkTab.Controls.Add(this.clearFilterButton);
            this.ArtworkTab.Controls.Add(this.fetchButton);
            this.ArtworkTab.Controls.Add(this.folderPictureBox);
            this.ArtworkTab.Controls.Add(this.folderLabel);
            this.ArtworkTab.Controls.Add(this.songListView2);
            this.ArtworkTab.Controls.Add(this.volumePictureBox);
            this.ArtworkTab.Controls.Add(this.coverPictureBox);
            this.ArtworkTab.Controls.Add(this.thumbnailPictureBox);
            this.ArtworkTab.Controls.Add(this.songTitleLabel);
            this.ArtworkTab.Controls.Add(this.titleBox);
            this.ArtworkTab.Controls.Add(this.artistLabel);
            this.ArtworkTab.Controls.Add(this.artistTextBox);
            this.ArtworkTab.Controls.Add(this.albumLabel);
            this.ArtworkTab.Controls.Add(this.albumTextBox);
            this.ArtworkTab.Controls.Add(this.yearLabel);
            this.ArtworkTab.Controls.Add(this.albumBox);
            this.ArtworkTab.Controls.Add(this.discLabel);
            this.ArtworkTab.Controls.Add(this.lengthLabel);
            this.ArtworkTab.Controls.Add(this.nextPictureBox);
            this.ArtworkTab.Controls.Add(this.genreLabel);
            this.ArtworkTab.Controls.Add(this.trackLabel);
            this.ArtworkTab.Controls.Add(this.commentLabel);
            this.ArtworkTab.Controls.Add(this.pathLabel);
            this.ArtworkTab.Controls.Add(this.saveButton);
            this.ArtworkTab.Controls.Add(this.fetchButton2);
            this.ArtworkTab.Controls.Add(this.cancelButton);
            this.ArtworkTab.Controls.Add(this.LibraryProgress);
            this.ArtworkTab.Controls.Add(this.elapsedLabel);
            this.ArtworkTab.Controls.Add(this.nextButton);
            this.ArtworkTab.Controls.Add(this.playButton);
            this.ArtworkTab.Controls.Add(this.exportButton);
            this.ArtworkTab.Controls.Add(this.ArtworkProgress);
            this.ArtworkTab.Controls.Add(this.importButton);
            this.ArtworkTab.Controls.Add(this.browseButton);
            this.ArtworkTab.Controls.Add(this.prevPictureBox);
            this.ArtworkTab.Controls.Add(this.waveformPictureBox);
            this.ArtworkTab.Location = new System.Drawing.Point(4, 22);
            this.ArtworkTab.Name = "ArtworkTab";
            this.ArtworkTab.Padding = new System.Windows.Forms.Padding(3);
            this.ArtworkTab.Size = new System.Drawing.Size(992, 628);
            this.ArtworkTab.TabIndex = 0;
            this.ArtworkTab.Text = Singletons.StringTable.ReadString(9104);
            this.ArtworkTab.UseVisualStyleBackColor = true;
            // 
            // fieldComboBox
            // 
            this.fieldComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fieldComboBox.FormattingEnabled = true;
            this.fieldComboBox.Items.AddRange(new object[] {
            Singletons.StringTable.GetString(8044),
            Singletons.StringTable.GetString(8125),
            Singletons.StringTable.GetString(8172)});
            this.fieldComboBox.Location = new System.Drawing.Point(6, 6);
            this.fieldComboBox.Name = "fieldComboBox";
            this.fieldComboBox.Size = new System.Drawing.Size(150, 21);
            this.fieldComboBox.TabIndex = 0;
            this.fieldComboBox.SelectionChangeCommitted += new System.EventHandler(this.OnLibraryChanged);
            // 
            // pathTextBox
            // 
            this.pathTextBox.Location = new System.Drawing.Point(162, 6);
            this.pathTextBox.Name = "pathTextBox";
            this.pathTextBox.Size = new System.Drawing.Size(220, 20);
            this.pathTextBox.TabIndex = 1;
            this.pathTextBox.Text = Singletons.StringTable.GetString(7948);
            this.pathTextBox.Enter += new System.EventHandler(this.SearchBoxEnter2);
            this.pathTextBox.Leave += new System.EventHandler(this.SearchBoxLeave);
            this.pathTextBox.TextChanged += new System.EventHandler(this.ApplySearchFilter);
            // 
            // clearFilterButton
            // 
            this.clearFilterButton.Location = new System.Drawing.Point(386, 5);
            this.clearFilterButton.Name = "clearFilterButton";
            this.clearFilterButton.Size = new System.Drawing.Size(23, 22);
            this.clearFilterButton.TabIndex = 2;
            this.clearFilterButton.Text = "X";
            this.clearFilterButton.UseVisualStyleBackColor = true;
            this.clearFilterButton.Visible = false;
            this.clearFilterButton.Click += new System.EventHandler(this.ClearSearch);
            // 
            // fetchButton
            // 
            this.fetchButton.Enabled = false;
            this.fetchButton.Location = new System.Drawing.Point(415, 5);
            this.fetchButton.Name = "fetchButton";
            this.fetchButton.Size = new System.Drawing.Size(110, 23);
            this.fetchButton.TabIndex = 3;
            this.fetchButton.Text = "Look up all";
            this.fetchButton.UseVisualStyleBackColor = true;
            this.fetchButton.Click += (sender, e) => this.invokeDownloadMetaData();
            // 
            // folderPictureBox
            // 
            this.folderPictureBox.Location = new System.Drawing.Point(531, 9);
            this.folderPictureBox.Name = "folderPictureBox";
            this.folderPictureBox.Size = new System.Drawing.Size(16, 16);
            this.folderPictureBox.TabIndex = 4;
            this.folderPictureBox.TabStop = false;
            // 
            // folderLabel
            // 
            this.folderLabel.AutoSize = true;
            this.folderLabel.Location = new System.Drawing.Point(551, 10);
            this.folderLabel.Name = "folderLabel";
            this.folderLabel.Size = new System.Drawing.Size(0, 13);
            this.folderLabel.TabIndex = 5;
            this.folderLabel.Text = Singletons.StringTable.ReadString(9228);
            // 
            // songListView2
            // 
            this.songListView2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.songListView2.AllColumns.Add(this.nameColumn);
            this.songListView2.AllColumns.Add(this.statusColumn);
            this.songListView2.AllColumns.Add(this.titleColumn);
            this.songListView2.AllColumns.Add(this.artistColumn);
            this.songListView2.AllColumns.Add(this.albumColumn);
            this.songListView2.AllColumns.Add(this.durationColumn);
            this.songListView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumn,
            this.statusColumn,
            this.titleColumn,
            this.artistColumn,
            this.albumColumn,
            this.durationColumn});
            this.songListView2.EmptyListMsg = Singletons.StringTable.ReadString(8342);
            this.songListView2.FullRowSelect = true;
            this.songListView2.HideSelection = false;
            this.songListView2.Location = new System.Drawing.Point(6, 33);
            this.songListView2.Name = "songListView2";
            this.songListView2.ShowGroups = false;
            this.songListView2.Size = new System.Drawing.Size(630, 589);
            this.songListView2.SmallImageList = this.iconImageList;
            this.songListView2.TabIndex = 6;
            this.songListView2.UseCellFormatEvents = true;
            this.songListView2.UseFiltering = true;
            this.songListView2.View = System.Windows.Forms.View.Details;
            this.songListView2.SelectedIndexChanged += new System.EventHandler(this.UpdateSongDisplay);
            this.songListView2.DoubleClick += new System.EventHandler(this.songListView2_DoubleClick);
            // 
            // nameColumn
            // 
            this.nameColumn.Text = "Metadata";
            this.nameColumn.Width = 130;
            // 
            // statusColumn
            // 
            this.statusColumn.Text = "Artwork";
            this.statusColumn.Width = 60;
            // 
            // titleColumn
            // 
            this.titleColumn.AspectName = "Title";
            this.titleColumn.Text = "Title";
            this.titleColumn.Width = 150;
            // 
            // artistColumn
            // 
            this.artistColumn.AspectName = "Artist";
            this.artistColumn.Text = "Artist";
            this.artistColumn.Width = 120;
            // 
            // albumColumn
            // 
            this.albumColumn.AspectName = "Album";
            this.albumColumn.Text = "Album";
            this.albumColumn.Width = 120;
            // 
            // durationColumn
            // 
            this.durationColumn.AspectName = "Genre";
            this.durationColumn.Text = "Genre";
            this.durationColumn.Width = 80;
            // 
            // skinPictureBox
            // 
            this.skinPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.skinPictureBox.Image = Singletons.ImageResources.arrow;
            this.skinPictureBox.Location = new System.Drawing.Point(642, 33);
            this.skinPictureBox.Name = "skinPictureBox";
            this.skinPictureBox.Size = new System.Drawing.Size(140, 140);
            this.skinPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.skinPictureBox.TabIndex = 7;
            this.skinPictureBox.TabStop = false;
            // 
            // skinLabel
            // 
            this.skinLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.skinLabel.Location = new System.Drawing.Point(790, 33);
            this.skinLabel.Name = "skinLabel";
            this.skinLabel.Size = new System.Drawing.Size(196, 60);
            this.skinLabel.TabIndex = 8;
            this.skinLabel.Text = "Select a song to see its details.";
            // 
            // FirstLinkLabel
            // 
            this.FirstLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FirstLinkLabel.AutoSize = true;
            this.FirstLinkLabel.Location = new System.Drawing.Point(790, 100);
            this.FirstLinkLabel.Name = "FirstLinkLabel";
            this.FirstLinkLabel.Size = new System.Drawing.Size(29, 13);
            this.FirstLinkLabel.TabIndex = 9;
            this.FirstLinkLabel.TabStop = true;
            this.FirstLinkLabel.Text = "Help";
            this.FirstLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnHelpLinkClicked);
            // 
            // volumePictureBox
            // 
            this.volumePictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.volumePictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.volumePictureBox.Location = new System.Drawing.Point(642, 33);
            this.volumePictureBox.Name = "volumePictureBox";
            this.volumePictureBox.Size = new System.Drawing.Size(140, 140);
            this.volumePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.volumePictureBox.TabIndex = 10;
            this.volumePictureBox.TabStop = false;
            // 
            // coverPictureBox
            // 
            this.coverPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.coverPictureBox.Location = new System.Drawing.Point(790, 33);
            this.coverPictureBox.Name = "coverPictureBox";
            this.coverPictureBox.Size = new System.Drawing.Size(16, 16);
            this.coverPictureBox.TabIndex = 11;
            this.coverPictureBox.TabStop = false;
            this.coverPictureBox.Visible = false;
            // 
            // thumbnailPictureBox
            // 
            this.thumbnailPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.thumbnailPictureBox.Location = new System.Drawing.Point(790, 150);
            this.thumbnailPictureBox.Name = "thumbnailPictureBox";
            this.thumbnailPictureBox.Size = new System.Drawing.Size(16, 16);
            this.thumbnailPictureBox.TabIndex = 12;
            this.thumbnailPictureBox.TabStop = false;
            // 
            // songTitleLabel
            // 
            this.songTitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.songTitleLabel.AutoSize = true;
            this.songTitleLabel.Location = new System.Drawing.Point(642, 184);
            this.songTitleLabel.Name = "songTitleLabel";
            this.songTitleLabel.Size = new System.Drawing.Size(30, 13);
            this.songTitleLabel.TabIndex = 13;
            this.songTitleLabel.Text = "Title:";
            // 
            // titleBox
            // 
            this.titleBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.titleBox.Enabled = false;
            this.titleBox.Location = new System.Drawing.Point(786, 181);
            this.titleBox.Name = Singletons.StringTable.ReadString(7846);
            this.titleBox.Size = new System.Drawing.Size(200, 20);
            this.titleBox.TabIndex = 14;
            this.titleBox.Leave += new System.EventHandler(this.OnTextBoxChanged);
            // 
            // artistLabel
            // 
            this.artistLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.artistLabel.AutoSize = true;
            this.artistLabel.Location = new System.Drawing.Point(642, 210);
            this.artistLabel.Name = "artistLabel";
            this.artistLabel.Size = new System.Drawing.Size(33, 13);
            this.artistLabel.TabIndex = 15;
            this.artistLabel.Text = "Artist:";
            // 
            // artistTextBox
            // 
            this.artistTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.artistTextBox.Enabled = false;
            this.artistTextBox.Location = new System.Drawing.Point(786, 207);
            this.artistTextBox.Name = Singletons.StringTable.ReadString(7896);
            this.artistTextBox.Size = new System.Drawing.Size(200, 20);
            this.artistTextBox.TabIndex = 16;
            this.artistTextBox.Leave += new System.EventHandler(this.OnTextBoxChanged);
            // 
            // albumLabel
            // 
            this.albumLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.albumLabel.AutoSize = true;
            this.albumLabel.Location = new System.Drawing.Point(642, 236);
            this.albumLabel.Name = "albumLabel";
            this.albumLabel.Size = new System.Drawing.Size(39, 13);
            this.albumLabel.TabIndex = 17;
            this.albumLabel.Text = "Album:";
            // 
            // albumTextBox
            // 
            this.albumTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.albumTextBox.Enabled = false;
            this.albumTextBox.Location = new System.Drawing.Point(786, 233);
            this.albumTextBox.Name = Singletons.StringTable.ReadString(7871);
            this.albumTextBox.Size = new System.Drawing.Size(200, 20);
            this.albumTextBox.TabIndex = 18;
            this.albumTextBox.Leave += new System.EventHandler(this.OnTextBoxChanged);
            // 
            // yearLabel
            // 
            this.yearLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.yearLabel.AutoSize = true;
            this.yearLabel.Location = new System.Drawing.Point(642, 262);
            this.yearLabel.Name = "yearLabel";
            this.yearLabel.Size = new System.Drawing.Size(66, 13);
            this.yearLabel.TabIndex = 19;
            this.yearLabel.Text = "Album artist:";
            // 
            // albumBox
            // 
            this.albumBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.albumBox.Enabled = false;
            this.albumBox.Location = new System.Drawing.Point(786, 259);
            this.albumBox.Name = Singletons.StringTable.ReadString(7923);
            this.albumBox.Size = new System.Drawing.Size(200, 20);
            this.albumBox.TabIndex = 20;
            this.albumBox.Leave += new System.EventHandler(this.OnTextBoxChanged);
            // 
            // discLabel
            // 
            this.discLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.discLabel.AutoSize = true;
            this.discLabel.Location = new System.Drawing.Point(642, 282);
            this.discLabel.Name = "discLabel";
            this.discLabel.Size = new System.Drawing.Size(0, 13);
            this.discLabel.TabIndex = 21;
            // 
            // lengthLabel
            // 
            this.lengthLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lengthLabel.AutoSize = true;
            this.lengthLabel.Location = new System.Drawing.Point(786, 282);
            this.lengthLabel.Name = "lengthLabel";
            this.lengthLabel.Size = new System.Drawing.Size(0, 13);
            this.lengthLabel.TabIndex = 22;
            // 
            // nextPictureBox
            // 
            this.nextPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nextPictureBox.Image = Singletons.ImageResources.arrow1;
            this.nextPictureBox.Location = new System.Drawing.Point(642, 298);
            this.nextPictureBox.Name = "nextPictureBox";
            this.nextPictureBox.Size = new System.Drawing.Size(16, 16);
            this.nextPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.nextPictureBox.TabIndex = 23;
            this.nextPictureBox.TabStop = false;
            this.nextPictureBox.Visible = false;
            // 
            // genreLabel
            // 
            this.genreLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.genreLabel.AutoEllipsis = true;
            this.genreLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.genreLabel.Location = new System.Drawing.Point(664, 298);
            this.genreLabel.Name = "genreLabel";
            this.genreLabel.Size = new System.Drawing.Size(322, 16);
            this.genreLabel.TabIndex = 24;
            this.genreLabel.Visible = false;
            this.genreLabel.MouseHover += new System.EventHandler(this.OnLabelHover);
            // 
            // trackLabel
            // 
            this.trackLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.trackLabel.AutoEllipsis = true;
            this.trackLabel.Location = new System.Drawing.Point(664, 316);
            this.trackLabel.Name = "trackLabel";
            this.trackLabel.Size = new System.Drawing.Size(322, 16);
            this.trackLabel.TabIndex = 25;
            this.trackLabel.Visible = false;
            this.trackLabel.MouseHover += new System.EventHandler(this.OnLabelHover);
            // 
            // commentLabel
            // 
            this.commentLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.commentLabel.AutoEllipsis = true;
            this.commentLabel.Location = new System.Drawing.Point(664, 334);
            this.commentLabel.Name = "commentLabel";
            this.commentLabel.Size = new System.Drawing.Size(322, 16);
            this.commentLabel.TabIndex = 26;
            this.commentLabel.Visible = false;
            this.commentLabel.MouseHover += new System.EventHandler(this.OnLabelHover);
            // 
            // pathLabel
            // 
            this.pathLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pathLabel.AutoEllipsis = true;
            this.pathLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.pathLabel.Location = new System.Drawing.Point(664, 352);
            this.pathLabel.Name = "pathLabel";
            this.pathLabel.Size = new System.Drawing.Size(322, 16);
            this.pathLabel.TabIndex = 27;
            this.pathLabel.Visible = false;
            this.pathLabel.MouseHover += new System.EventHandler(this.OnLabelHover);
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveButton.Location = new System.Drawing.Point(642, 376);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(226, 23);
            this.saveButton.TabIndex = 28;
            this.saveButton.Text = Singletons.StringTable.ReadString(8269);
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Visible = false;
            this.saveButton.Click += new System.EventHandler(this.songListView2_SelectedIndexChanged);
            // 
            // fetchButton2
            // 
            this.fetchButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.fetchButton2.Location = new System.Drawing.Point(642, 376);
            this.fetchButton2.Name = "fetchButton2";
            this.fetchButton2.Size = new System.Drawing.Size(110, 23);
            this.fetchButton2.TabIndex = 29;
            this.fetchButton2.Text = "Accept";
            this.fetchButton2.UseVisualStyleBackColor = true;
            this.fetchButton2.Visible = false;
            this.fetchButton2.Click += new System.EventHandler(this.SyncFocusedTrack);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(758, 376);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(110, 23);
            this.cancelButton.TabIndex = 30;
            this.cancelButton.Text = "Reject";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Visible = false;
            this.cancelButton.Click += new System.EventHandler(this.toolStripMenuItem_MetaData_DownloadASX_Click);
            // 
            // LibraryProgress
            // 
            this.LibraryProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LibraryProgress.BackgroundPainter = this.gradientBackgroundPainter;
            this.LibraryProgress.BorderPainter = this.plainBorderPainter;
            this.LibraryProgress.Location = new System.Drawing.Point(642, 405);
            this.LibraryProgress.Maximum = 100;
            this.LibraryProgress.Minimum = 0;
            this.LibraryProgress.Name = "LibraryProgress";
            this.LibraryProgress.ProgressPainter = this.stripedProgressPainter;
            this.LibraryProgress.Size = new System.Drawing.Size(344, 14);
            this.LibraryProgress.TabIndex = 31;
            this.LibraryProgress.Value = 100;
            this.LibraryProgress.Visible = false;
            // 
            // elapsedLabel
            // 
            this.elapsedLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.elapsedLabel.AutoSize = true;
            this.elapsedLabel.Location = new System.Drawing.Point(642, 432);
            this.elapsedLabel.Name = "elapsedLabel";
            this.elapsedLabel.Size = new System.Drawing.Size(0, 13);
            this.elapsedLabel.TabIndex = 32;
            this.elapsedLabel.Visible = false;
            // 
            // nextButton
            // 
            this.nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nextButton.Location = new System.Drawing.Point(642, 450);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(110, 23);
            this.nextButton.TabIndex = 33;
            this.nextButton.Text = "Look up";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Visible = false;
            this.nextButton.Click += new System.EventHandler(this.toolStripMenuItem_MetaData_Download_Click);
            // 
            // playButton
            // 
            this.playButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.playButton.Location = new System.Drawing.Point(758, 450);
            this.playButton.Name = "playButton";
            this.playButton.Size = new System.Drawing.Size(110, 23);
            this.playButton.TabIndex = 34;
            this.playButton.Text = "Accept all";
            this.playButton.UseVisualStyleBackColor = true;
            this.playButton.Visible = false;
            this.playButton.Click += new System.EventHandler(this.SyncSelectedTracks);
            // 
            // exportButton
            // 
            this.exportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.exportButton.Location = new System.Drawing.Point(874, 450);
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new System.Drawing.Size(110, 23);
            this.exportButton.TabIndex = 35;
            this.exportButton.Text = "Reject all";
            this.exportButton.UseVisualStyleBackColor = true;
            this.exportButton.Visible = false;
            this.exportButton.Click += new System.EventHandler(this.toolStripMenuItem_MetaData_DownloadASX_ALL_Click);
            // 
            // ArtworkProgress
            // 
            this.ArtworkProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ArtworkProgress.BackgroundPainter = this.gradientBackgroundPainter;
            this.ArtworkProgress.BorderPainter = this.plainBorderPainter;
            this.ArtworkProgress.Location = new System.Drawing.Point(642, 479);
            this.ArtworkProgress.Maximum = 100;
            this.ArtworkProgress.Minimum = 0;
            this.ArtworkProgress.Name = "ArtworkProgress";
            this.ArtworkProgress.ProgressPainter = this.stripedProgressPainter;
            this.ArtworkProgress.Size = new System.Drawing.Size(344, 14);
            this.ArtworkProgress.TabIndex = 36;
            this.ArtworkProgress.Value = 100;
            this.ArtworkProgress.Visible = false;
            // 
            // importButton
            // 
            this.importButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.importButton.Enabled = false;
            this.importButton.Location = new System.Drawing.Point(642, 510);
            this.importButton.Name = "importButton";
            this.importButton.Size = new System.Drawing.Size(110, 23);
            this.importButton.TabIndex = 37;
            this.importButton.Text = "Reload song";
            this.importButton.UseVisualStyleBackColor = true;
            this.importButton.Click += new System.EventHandler(this.OnSongSelected);
            // 
            // browseButton
            // 
            this.browseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseButton.Enabled = false;
            this.browseButton.Location = new System.Drawing.Point(758, 510);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(110, 23);
            this.browseButton.TabIndex = 38;
            this.browseButton.Text = "Refresh library";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.OnSongDeselected);
            // 
            // prevPictureBox
            // 
            this.prevPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.prevPictureBox.Location = new System.Drawing.Point(642, 600);
            this.prevPictureBox.Name = "prevPictureBox";
            this.prevPictureBox.Size = new System.Drawing.Size(16, 16);
            this.prevPictureBox.TabIndex = 39;
            this.prevPictureBox.TabStop = false;
            // 
            // waveformPictureBox
            // 
            this.waveformPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.waveformPictureBox.Location = new System.Drawing.Point(664, 600);
            this.waveformPictureBox.Name = "waveformPictureBox";
            this.waveformPictureBox.Size = new System.Drawing.Size(322, 16);
            this.waveformPictureBox.TabIndex = 40;
            this.waveformPictureBox.TabStop = false;
            // 
            // MetadataTab
            // 
            this.MetadataTab.Controls.Add(this.logoBox);
            this.MetadataTab.Controls.Add(this.statusLabel);
            this.MetadataTab.Controls.Add(this.albumProgressBar);
            this.MetadataTab.Controls.Add(this.MetadataProgress);
            this.MetadataTab.Controls.Add(this.sortComboBox);
            this.MetadataTab.Controls.Add(this.filterTextBox);
            this.MetadataTab.Controls.Add(this.searchButton);
            this.MetadataTab.Controls.Add(this.resumeButton);
            this.MetadataTab.Controls.Add(this.browsePictureBox);
            this.MetadataTab.Controls.Add(this.browseTitleLabel);
            this.MetadataTab.Controls.Add(this.albumCountLabel);
            this.MetadataTab.Controls.Add(this.albumListView);
            this.MetadataTab.Controls.Add(this.detailsPanel);
            this.MetadataTab.Location = new System.Drawing.Point(4, 22);
            this.MetadataTab.Name = "MetadataTab";
            this.MetadataTab.Padding = new System.Windows.Forms.Padding(3);
            this.MetadataTab.Size = new System.Drawing.Size(992, 628);
            this.MetadataTab.TabIndex = 1;
            this.MetadataTab.Text = Singletons.StringTable.ReadString(9170);
            this.MetadataTab.UseVisualStyleBackColor = true;
            // 
            // sortComboBox
            // 
            this.sortComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sortComboBox.FormattingEnabled = true;
            this.sortComboBox.Items.AddRange(new object[] {
            Singletons.StringTable.GetString(8044),
            Singletons.StringTable.GetString(8051),
            Singletons.StringTable.GetString(8086)});
            this.sortComboBox.Location = new System.Drawing.Point(6, 6);
            this.sortComboBox.Name = "sortComboBox";
            this.sortComboBox.Size = new System.Drawing.Size(150, 21);
            this.sortComboBox.TabIndex = 0;
            this.sortComboBox.SelectionChangeCommitted += new System.EventHandler(this.RefreshAlbumsClicked);
            // 
            // filterTextBox
            // 
            this.filterTextBox.Location = new System.Drawing.Point(162, 6);
            this.filterTextBox.Name = "filterTextBox";
            this.filterTextBox.Size = new System.Drawing.Size(220, 20);
            this.filterTextBox.TabIndex = 1;
            this.filterTextBox.Text = Singletons.StringTable.ReadString(7948);
            this.filterTextBox.Enter += new System.EventHandler(this.SearchBoxLeave2);
            this.filterTextBox.Leave += new System.EventHandler(this.SearchBoxEnter);
            this.filterTextBox.TextChanged += new System.EventHandler(this.SearchTextChanged);
            // 
            // searchButton
            // 
            this.searchButton.Location = new System.Drawing.Point(386, 5);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(23, 22);
            this.searchButton.TabIndex = 2;
            this.searchButton.Text = "X";
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Visible = false;
            this.searchButton.Click += new System.EventHandler(this.ClearSearchClicked);
            // 
            // resumeButton
            // 
            this.resumeButton.Enabled = false;
            this.resumeButton.Location = new System.Drawing.Point(415, 5);
            this.resumeButton.Name = "resumeButton";
            this.resumeButton.Size = new System.Drawing.Size(110, 23);
            this.resumeButton.TabIndex = 3;
            this.resumeButton.Text = "Resume";
            this.resumeButton.UseVisualStyleBackColor = true;
            this.resumeButton.Click += new System.EventHandler(this.OnResumeClicked);
            // 
            // browsePictureBox
            // 
            this.browsePictureBox.Location = new System.Drawing.Point(531, 9);
            this.browsePictureBox.Name = "browsePictureBox";
            this.browsePictureBox.Size = new System.Drawing.Size(16, 16);
            this.browsePictureBox.TabIndex = 4;
            this.browsePictureBox.TabStop = false;
            // 
            // browseTitleLabel
            // 
            this.browseTitleLabel.AutoSize = true;
            this.browseTitleLabel.Location = new System.Drawing.Point(551, 10);
            this.browseTitleLabel.Name = "browseTitleLabel";
            this.browseTitleLabel.Size = new System.Drawing.Size(0, 13);
            this.browseTitleLabel.TabIndex = 5;
            // 
            // albumCountLabel
            // 
            this.albumCountLabel.AutoSize = true;
            this.albumCountLabel.Location = new System.Drawing.Point(551, 10);
            this.albumCountLabel.Name = "albumCountLabel";
            this.albumCountLabel.Size = new System.Drawing.Size(0, 13);
            this.albumCountLabel.TabIndex = 6;
            this.albumCountLabel.Text = Singletons.StringTable.ReadString(9289);
            // 
            // albumListView
            // 
            this.albumListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.albumListView.AllColumns.Add(this.albumNameColumn);
            this.albumListView.AllColumns.Add(this.albumArtistColumn);
            this.albumListView.AllColumns.Add(this.albumYearColumn);
            this.albumListView.AllColumns.Add(this.albumTrackCountColumn);
            this.albumListView.AllColumns.Add(this.pathColumnAlbum);
            this.albumListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.albumNameColumn,
            this.albumArtistColumn,
            this.albumYearColumn,
            this.albumTrackCountColumn,
            this.pathColumnAlbum});
            this.albumListView.FullRowSelect = true;
            this.albumListView.HideSelection = false;
            this.albumListView.Location = new System.Drawing.Point(6, 33);
            this.albumListView.Name = "albumListView";
            this.albumListView.ShowGroups = true;
            this.albumListView.Size = new System.Drawing.Size(560, 589);
            this.albumListView.SmallImageList = this.iconImageList;
            this.albumListView.TabIndex = 7;
            this.albumListView.UseCellFormatEvents = true;
            this.albumListView.UseFiltering = true;
            this.albumListView.View = System.Windows.Forms.View.Details;
            this.albumListView.SelectedIndexChanged += new System.EventHandler(this.OnAlbumSelectionChanged);
            this.albumListView.DoubleClick += new System.EventHandler(this.OnAlbumSelectionChanged2);
            // 
            // albumNameColumn
            // 
            this.albumNameColumn.AspectName = "Name";
            this.albumNameColumn.Text = "Album";
            this.albumNameColumn.Width = 180;
            // 
            // albumArtistColumn
            // 
            this.albumArtistColumn.AspectName = "Artist";
            this.albumArtistColumn.Text = "Artist";
            this.albumArtistColumn.Width = 130;
            // 
            // albumYearColumn
            // 
            this.albumYearColumn.Text = "Images";
            this.albumYearColumn.Width = 60;
            // 
            // albumTrackCountColumn
            // 
            this.albumTrackCountColumn.Text = "Artwork";
            this.albumTrackCountColumn.Width = 90;
            // 
            // pathColumnAlbum
            // 
            this.pathColumnAlbum.AspectName = "FolderPath";
            this.pathColumnAlbum.Text = "Folder";
            this.pathColumnAlbum.Width = 200;
            // 
            // logoBox
            // 
            this.logoBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.logoBox.Image = Singletons.ImageResources.loading;
            this.logoBox.Location = new System.Drawing.Point(740, 136);
            this.logoBox.Name = "logoBox";
            this.logoBox.Size = new System.Drawing.Size(24, 24);
            this.logoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.logoBox.TabIndex = 8;
            this.logoBox.TabStop = false;
            this.logoBox.Visible = false;
            // 
            // statusLabel
            // 
            this.statusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.statusLabel.AutoEllipsis = true;
            this.statusLabel.Location = new System.Drawing.Point(770, 140);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(216, 16);
            this.statusLabel.TabIndex = 9;
            this.statusLabel.Visible = false;
            // 
            // albumProgressBar
            // 
            this.albumProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.albumProgressBar.BackgroundPainter = this.gradientBackgroundPainter;
            this.albumProgressBar.BorderPainter = this.plainBorderPainter;
            this.albumProgressBar.Location = new System.Drawing.Point(740, 164);
            this.albumProgressBar.Maximum = 100;
            this.albumProgressBar.Minimum = 0;
            this.albumProgressBar.Name = "albumProgressBar";
            this.albumProgressBar.ProgressPainter = this.plainProgressPainter;
            this.albumProgressBar.Size = new System.Drawing.Size(246, 16);
            this.albumProgressBar.TabIndex = 10;
            this.albumProgressBar.Value = 0;
            this.albumProgressBar.Visible = false;
            // 
            // MetadataProgress
            // 
            this.MetadataProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.MetadataProgress.BackgroundPainter = this.gradientBackgroundPainter;
            this.MetadataProgress.BorderPainter = this.plainBorderPainter;
            this.MetadataProgress.Location = new System.Drawing.Point(740, 184);
            this.MetadataProgress.Maximum = 100;
            this.MetadataProgress.Minimum = 0;
            this.MetadataProgress.Name = "MetadataProgress";
            this.MetadataProgress.ProgressPainter = this.stripedProgressPainter;
            this.MetadataProgress.Size = new System.Drawing.Size(246, 8);
            this.MetadataProgress.TabIndex = 11;
            this.MetadataProgress.Value = 100;
            this.MetadataProgress.Visible = false;
            // 
            // detailsPanel
            // 
            this.detailsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.detailsPanel.Controls.Add(this.logoBannerPictureBox);
            this.detailsPanel.Controls.Add(this.versionLabel);
            this.detailsPanel.Controls.Add(this.SecondLinkLabel);
            this.detailsPanel.Controls.Add(this.albumArtPictureBox);
            this.detailsPanel.Controls.Add(this.sampleRateLabel);
            this.detailsPanel.Controls.Add(this.bitrateLabel);
            this.detailsPanel.Controls.Add(this.artworkInfoLabel);
            this.detailsPanel.Controls.Add(this.removeButton);
            this.detailsPanel.Controls.Add(this.ExportProgress);
            this.detailsPanel.Controls.Add(this.progressLabel);
            this.detailsPanel.Controls.Add(this.actionButton);
            this.detailsPanel.Controls.Add(this.ScanProgress);
            this.detailsPanel.Controls.Add(this.albumArtistLabel);
            this.detailsPanel.Controls.Add(this.ArtworkView);
            this.detailsPanel.Location = new System.Drawing.Point(572, 33);
            this.detailsPanel.Name = "detailsPanel";
            this.detailsPanel.Size = new System.Drawing.Size(414, 589);
            this.detailsPanel.TabIndex = 12;
            // 
            // logoBannerPictureBox
            // 
            this.logoBannerPictureBox.Image = Singletons.ImageResources.arrow;
            this.logoBannerPictureBox.Location = new System.Drawing.Point(0, 0);
            this.logoBannerPictureBox.Name = "logoBannerPictureBox";
            this.logoBannerPictureBox.Size = new System.Drawing.Size(160, 160);
            this.logoBannerPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.logoBannerPictureBox.TabIndex = 0;
            this.logoBannerPictureBox.TabStop = false;
            // 
            // versionLabel
            // 
            this.versionLabel.Location = new System.Drawing.Point(168, 0);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(246, 60);
            this.versionLabel.TabIndex = 1;
            this.versionLabel.Text = "Select an album to see its artwork.";
            // 
            // SecondLinkLabel
            // 
            this.SecondLinkLabel.AutoSize = true;
            this.SecondLinkLabel.Location = new System.Drawing.Point(168, 66);
            this.SecondLinkLabel.Name = "SecondLinkLabel";
            this.SecondLinkLabel.Size = new System.Drawing.Size(29, 13);
            this.SecondLinkLabel.TabIndex = 2;
            this.SecondLinkLabel.TabStop = true;
            this.SecondLinkLabel.Text = "Help";
            this.SecondLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnGuideLinkClicked);
            // 
            // albumArtPictureBox
            // 
            this.albumArtPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.albumArtPictureBox.Location = new System.Drawing.Point(0, 0);
            this.albumArtPictureBox.Name = "albumArtPictureBox";
            this.albumArtPictureBox.Size = new System.Drawing.Size(160, 160);
            this.albumArtPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.albumArtPictureBox.TabIndex = 3;
            this.albumArtPictureBox.TabStop = false;
            // 
            // sampleRateLabel
            // 
            this.sampleRateLabel.AutoEllipsis = true;
            this.sampleRateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sampleRateLabel.Location = new System.Drawing.Point(168, 0);
            this.sampleRateLabel.Name = "sampleRateLabel";
            this.sampleRateLabel.Size = new System.Drawing.Size(246, 16);
            this.sampleRateLabel.TabIndex = 4;
            this.sampleRateLabel.MouseHover += new System.EventHandler(this.OnLabelHover);
            // 
            // bitrateLabel
            // 
            this.bitrateLabel.AutoEllipsis = true;
            this.bitrateLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.bitrateLabel.Location = new System.Drawing.Point(168, 18);
            this.bitrateLabel.Name = "bitrateLabel";
            this.bitrateLabel.Size = new System.Drawing.Size(246, 16);
            this.bitrateLabel.TabIndex = 5;
            this.bitrateLabel.MouseHover += new System.EventHandler(this.OnLabelHover);
            // 
            // artworkInfoLabel
            // 
            this.artworkInfoLabel.AutoEllipsis = true;
            this.artworkInfoLabel.Location = new System.Drawing.Point(168, 36);
            this.artworkInfoLabel.Name = "artworkInfoLabel";
            this.artworkInfoLabel.Size = new System.Drawing.Size(246, 16);
            this.artworkInfoLabel.TabIndex = 6;
            this.artworkInfoLabel.MouseHover += new System.EventHandler(this.OnLabelHover);
            // 
            // removeButton
            // 
            this.removeButton.Location = new System.Drawing.Point(168, 60);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(200, 23);
            this.removeButton.TabIndex = 7;
            this.removeButton.Text = Singletons.StringTable.ReadString(8357);
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Visible = false;
            this.removeButton.Click += new System.EventHandler(this.OnAlbumSelectionChanged2);
            // 
            // ExportProgress
            // 
            this.ExportProgress.BackgroundPainter = this.gradientBackgroundPainter;
            this.ExportProgress.BorderPainter = this.plainBorderPainter;
            this.ExportProgress.Location = new System.Drawing.Point(168, 88);
            this.ExportProgress.Maximum = 100;
            this.ExportProgress.Minimum = 0;
            this.ExportProgress.Name = "ExportProgress";
            this.ExportProgress.ProgressPainter = this.stripedProgressPainter;
            this.ExportProgress.Size = new System.Drawing.Size(246, 14);
            this.ExportProgress.TabIndex = 8;
            this.ExportProgress.Value = 100;
            this.ExportProgress.Visible = false;
            // 
            // progressLabel
            // 
            this.progressLabel.AutoSize = true;
            this.progressLabel.Location = new System.Drawing.Point(168, 108);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new System.Drawing.Size(0, 13);
            this.progressLabel.TabIndex = 9;
            this.progressLabel.Visible = false;
            // 
            // actionButton
            // 
            this.actionButton.Location = new System.Drawing.Point(168, 126);
            this.actionButton.Name = "actionButton";
            this.actionButton.Size = new System.Drawing.Size(200, 23);
            this.actionButton.TabIndex = 10;
            this.actionButton.Text = Singletons.StringTable.ReadString(8357);
            this.actionButton.UseVisualStyleBackColor = true;
            this.actionButton.Visible = false;
            this.actionButton.Click += new System.EventHandler(this.OnSelectedAlbumsChanged);
            // 
            // ScanProgress
            // 
            this.ScanProgress.BackgroundPainter = this.gradientBackgroundPainter;
            this.ScanProgress.BorderPainter = this.plainBorderPainter;
            this.ScanProgress.Location = new System.Drawing.Point(168, 154);
            this.ScanProgress.Maximum = 100;
            this.ScanProgress.Minimum = 0;
            this.ScanProgress.Name = "ScanProgress";
            this.ScanProgress.ProgressPainter = this.stripedProgressPainter;
            this.ScanProgress.Size = new System.Drawing.Size(246, 14);
            this.ScanProgress.TabIndex = 11;
            this.ScanProgress.Value = 100;
            this.ScanProgress.Visible = false;
            // 
            // albumArtistLabel
            // 
            this.albumArtistLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.albumArtistLabel.BackColor = System.Drawing.SystemColors.Window;
            this.albumArtistLabel.Location = new System.Drawing.Point(10, 184);
            this.albumArtistLabel.Name = "albumArtistLabel";
            this.albumArtistLabel.Size = new System.Drawing.Size(394, 40);
            this.albumArtistLabel.TabIndex = 12;
            this.albumArtistLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.albumArtistLabel.Visible = false;
            // 
            // ArtworkView
            // 
            this.ArtworkView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ArtworkView.Location = new System.Drawing.Point(0, 174);
            this.ArtworkView.Name = "ArtworkView";
            this.ArtworkView.Size = new System.Drawing.Size(414, 415);
            this.ArtworkView.TabIndex = 13;
            this.ArtworkView.ThumbnailSize = new System.Drawing.Size(120, 120);
            this.ArtworkView.ItemClick += new System.EventHandler<Manina.Windows.Forms.ItemClickEventArgs>(this.OnFetchArtworkClicked);
            this.ArtworkView.MouseEnter += new System.EventHandler(this.OnViewTimerTick);
            this.ArtworkView.MouseLeave += new System.EventHandler(this.OnClearStatusTooltip);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.Location = new System.Drawing.Point(886, 25);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(110, 21);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "Buy Now";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.OnWebsiteClicked);
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.logoPictureBox.Location = new System.Drawing.Point(864, 27);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new System.Drawing.Size(16, 16);
            this.logoPictureBox.TabIndex = 4;
            this.logoPictureBox.TabStop = false;
            // 
            // footerPictureBox
            // 
            this.footerPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.footerPictureBox.Location = new System.Drawing.Point(980, 680);
            this.footerPictureBox.Name = "footerPictureBox";
            this.footerPictureBox.Size = new System.Drawing.Size(16, 16);
            this.footerPictureBox.TabIndex = 5;
            this.footerPictureBox.TabStop = false;
            // 
            // iconImageList
            // 
            this.iconImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.iconImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.iconImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.iconImageList.Images.Add(Singletons.StringTable.ReadString(1409), Singletons.ImageResources.success);
            this.iconImageList.Images.Add(Singletons.StringTable.ReadString(8288), Singletons.ImageResources.inprogress);
            this.iconImageList.Images.Add(Singletons.StringTable.ReadString(1034), Singletons.ImageResources.failed);
            this.iconImageList.Images.Add(Singletons.StringTable.ReadString(1047), Singletons.ImageResources.failedlookup);
            this.iconImageList.Images.Add(Singletons.StringTable.ReadString(993), Singletons.ImageResources.accepted);
            this.iconImageList.Images.Add("Downloading Images", Singletons.ImageResources.loading);
            // 
            // skinImageList
            // 
            this.skinImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.skinImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.skinImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // TabToolTip
            // 
            this.TabToolTip.IsBalloon = true;
            this.TabToolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // StatusToolTip
            // 
            this.StatusToolTip.IsBalloon = true;
            this.StatusToolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.logoPictureBox);
            this.Controls.Add(this.footerPictureBox);
            this.MainMenuStrip = this.menuStrip;
            this.MinimumSize = new System.Drawing.Size(900, 600);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Neat";
            this.Load += new System.EventHandler(this.OnMainFormLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnMainFormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnMainFormClosed);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.OnLayoutChanged);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.mainTabControl.ResumeLayout(false);
            this.ArtworkTab.ResumeLayout(false);
            this.ArtworkTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.folderPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coverPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thumbnailPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prevPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.waveformPictureBox)).EndInit();
            this.MetadataTab.ResumeLayout(false);
            this.MetadataTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.browsePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoBox)).EndInit();
            this.detailsPanel.ResumeLayout(false);
            this.detailsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoBannerPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.albumArtPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.footerPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skin)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
