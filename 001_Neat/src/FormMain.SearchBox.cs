/*
 * Handles the song-editing and album-search controls of the main form. SaveTrackField writes one
 * edited text box into the single selected song and commits it. On failure it restores all four
 * fields and the box. An album or artist edit also reloads the library and rebuilds the album
 * list, keeping only the albums that are still present by name. The search box shows a placeholder
 * string while empty; SearchTextChanged strips it, skips repeated text through lastSearchText, and
 * passes the text to ApplyTextFilter, which puts a text-match filter and a highlighting renderer
 * on the album list, or clears both for empty text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Singletons;

namespace Neat
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Acts only when the box was edited and exactly one row is selected; Modified is cleared
        /// at the end so the same edit is not saved twice.
        /// </summary>
        private void SaveTrackField(TextBox textBox)
        {
            if (!textBox.Modified)
                return;

            bool singleSelection = songListView2.SelectedIndices.Count == 1;
            if (!singleSelection)
                return;

            Song song = songListView2.SelectedObject as Song;

            // Blank input is never written: the box gets back the song's current value for the
            // matching field, and nothing is committed.
            if (textBox.Text.Trim() == string.Empty)
            {
                if (textBox.Name == StringTable.ReadString(7846))
                {
                    textBox.Text = song.Title;
                    return;
                }
                if (textBox.Name == StringTable.ReadString(7871))
                {
                    textBox.Text = song.Album;
                    return;
                }
                if (textBox.Name == StringTable.ReadString(7896))
                {
                    textBox.Text = song.Artist;
                    return;
                }
                if (textBox.Name == StringTable.ReadString(7923))
                {
                    textBox.Text = song.AlbumArtist;
                }
                return;
            }

            WaitCursor waitCursor = new WaitCursor();
            try
            {
                bool iTunesBusyException = false;
                bool written = false;

                // Snapshot of all four fields, so a failed commit can roll back whichever one was
                // changed.
                string nameText = song.Title;
                string artistText = song.Artist;
                string albumArtistText = song.AlbumArtist;
                string albumText = song.Album;

                // The box's Name is compared with four string-table entries to pick the song field
                // it edits; a name matching none leaves the song unchanged but still commits.
                if (textBox.Name == StringTable.ReadString(7846))
                    song.Title = textBox.Text.Trim();
                else if (textBox.Name == StringTable.ReadString(7871))
                    song.Album = textBox.Text.Trim();
                else if (textBox.Name == StringTable.ReadString(7896))
                    song.Artist = textBox.Text.Trim();
                else if (textBox.Name == StringTable.ReadString(7923))
                    song.AlbumArtist = textBox.Text.Trim();

                COMStatus status;
                // Commit reports its result through status; anything other than Success counts as
                // a failed write.
                song.Commit(out status);

                if (status == COMStatus.Success)
                {
                    written = true;
                }
                else
                {
                    // Restore the snapshot so the in-memory song matches the last committed state,
                    // then show the old value again in the edited box.
                    song.Title = nameText;
                    song.Artist = artistText;
                    song.AlbumArtist = albumArtistText;
                    song.Album = albumText;

                    if (textBox.Name == StringTable.ReadString(7846))
                        textBox.Text = song.Title;
                    else if (textBox.Name == StringTable.ReadString(7871))
                        textBox.Text = song.Album;
                    else if (textBox.Name == StringTable.ReadString(7896))
                        textBox.Text = song.Artist;
                    else if (textBox.Name == StringTable.ReadString(7923))
                        textBox.Text = song.AlbumArtist;

                    songListView2.RefreshObject(song);

                    // A busy status gets its own warning below; every other failure gets the
                    // generic warning.
                    if (status == COMStatus.ITunesBusyCOMException)
                        iTunesBusyException = true;
                }

                songListView2.RefreshObject(song);
                // Lets the refreshed row repaint before the library reload that may follow.
                Application.DoEvents();

                // Album and artist edits can change how songs group into albums, so the library is
                // reloaded and the album list rebuilt.
                if (textBox.Name == StringTable.ReadString(7871) || textBox.Name == StringTable.ReadString(7896))
                {
                    // Remember the shown albums by name, because the reload replaces the Album
                    // objects.
                    List<string> collectionAlbumNames = new List<string>();
                    foreach (object item in albumListView.Objects)
                        collectionAlbumNames.Add((item as Album).AlbumName);

                    library.Load();
                    UpdateLibraryList();

                    List<Album> newAlbums = new List<Album>();
                    foreach (string albumName in collectionAlbumNames)
                    {
                        // A name with no album after the reload, such as a renamed album, is
                        // dropped from the list.
                        Album album = library.Albums.Find(a => a.AlbumName == albumName);
                        if (album != null)
                            newAlbums.Add(album);
                    }

                    PendingIndex = -3;
                    albumListView.DeselectAll();
                    albumListView.SetObjects(newAlbums);
                }

                if (iTunesBusyException)
                    MessageBox.Show(this, StringTable.ReadString(7450), StringTable.ReadString(2736), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else if (!written)
                    MessageBox.Show(this, StringTable.ReadString(7614), StringTable.ReadString(2736), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (waitCursor != null)
                waitCursor.Dispose();
            }
            // Runs after the wait cursor is disposed, on both the success and failure paths.
            UpdateItemCounts();
            textBox.Modified = false;
        }        
        private void BindFilterColumns()
        {
            // Each filter box is sized against its list column, with the vertical scroll bar width
            // passed along.
            int w = LVHelper.VerticalScrollBarWidth(songListView2);

            Helpers.SetColumnWidth(songListView2, titleBox, titleColumn, w);
            Helpers.SetColumnWidth(songListView2, albumTextBox, artistColumn, w);
            Helpers.SetColumnWidth(songListView2, albumBox, albumColumn, w);
        }        
        private void SearchBoxEnter(object sender, EventArgs e)
        {
            // An empty box gets the placeholder string on entry; SearchBoxLeave2 removes it again
            // if it is still there on leave.
            if (filterTextBox.Text == string.Empty)
                filterTextBox.Text = StringTable.ReadString(7948);
        }        
        private void SearchBoxLeave2(object sender, EventArgs e)
        {
            if (filterTextBox.Text == StringTable.ReadString(7948))
                filterTextBox.Text = string.Empty;
        }
        private void RefreshAlbumsClicked(object sender, EventArgs e)
        {
            UpdateLibraryList();
        }
        private void SearchTextChanged(object sender, EventArgs e)
        {
            // The placeholder is drawn regular and anything typed is drawn bold.
            if (filterTextBox.Text == StringTable.ReadString(7948))
                filterTextBox.Font = new Font(filterTextBox.Font, FontStyle.Regular);
            else
                filterTextBox.Font = new Font(filterTextBox.Font, FontStyle.Bold);

            string t;
            if (filterTextBox.Text == StringTable.ReadString(7948))
                t = string.Empty;
            else
                t = filterTextBox.Text;

            // The same effective text as last time, for example the placeholder after an empty
            // box, causes no refiltering.
            if (t == lastSearchText)
            {
                lastSearchText = t;
                return;
            }
            lastSearchText = t;

            albumListView.DeselectAll();
                     
            if (String.IsNullOrEmpty(t))
                searchButton.Visible = false;
            else
                searchButton.Visible = true;
            // An empty t removes the filter, so every album is listed again.
            ApplyTextFilter(albumListView, t, TextMatchFilter.MatchKind.Text);

            UpdateItemCounts();
        }

        private void ClearSearchClicked(object sender, EventArgs e)
        {
            filterTextBox.Text = StringTable.ReadString(7948);
            searchButton.Visible = false;
        }

        private void ApplyTextFilter(ObjectListView olv, string text, TextMatchFilter.MatchKind matchKind)
        {
            // Null or empty text leaves filter null, which removes filtering and the highlight
            // renderer; otherwise matches of the given kind are highlighted with a yellow frame
            // over the info brush.
            TextMatchFilter filter = null;
            if (!String.IsNullOrEmpty(text))
                filter = new TextMatchFilter(olv, text, matchKind);
            if (filter == null)
                olv.DefaultRenderer = null;
            else
            {
                HighlightTextRenderer highlightingRenderer = new HighlightTextRenderer(filter);
                highlightingRenderer.FramePen = Pens.Yellow;
                highlightingRenderer.FillBrush = SystemBrushes.Info;                
                olv.DefaultRenderer = highlightingRenderer;
            }

            Stopwatch s = new Stopwatch();
            s.Start();            
            // Assigning ModelFilter makes the list show only the objects the filter accepts, or
            // all of them when it is null.
            olv.ModelFilter = filter;
            s.Stop();
        }
    }
}
