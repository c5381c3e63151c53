using System.Reflection;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Neat;
using Xunit;

public class HandEditTests
{
    // Types text into the details panel's album box for the song and saves it as leaving the box does.
    static void EditAlbum(FormMain form, string title, string text)
    {
        ObjectListView list = MetaDataTests.Get<ObjectListView>(form, "songListView2");
        TextBox box = MetaDataTests.Get<TextBox>(form, "albumTextBox");
        Song song = MetaDataTests.Find(MetaDataTests.Get<SongLibrary>(form, "library").List, title);
        // After an album edit the library is read again; the list takes its new songs once the form handles that.
        MetaDataTests.PumpUntil(() => { if (list.SelectedObject != song) list.SelectedObject = song; return box.Enabled && box.Text != string.Empty; });
        box.Text = text;
        box.Modified = true;
        typeof(FormMain).GetMethod("SaveTrackField", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { box });
    }

    [Fact]
    public void AlbumEditIsWrittenAndABlankOneKeepsTheOldValue()
    {
        MetaDataTests.WithMainWindow(form =>
        {
            EditAlbum(form, "Window Seat", " Quiet Rooms Live ");
            Assert.Equal("Quiet Rooms Live", MetaDataTests.Track("Window Seat").Album);
            Assert.Contains(MetaDataTests.Get<SongLibrary>(form, "library").Albums, a => a.AlbumName == "Quiet Rooms Live");

            EditAlbum(form, "Window Seat", " ");
            Assert.Equal("Quiet Rooms Live", MetaDataTests.Get<TextBox>(form, "albumTextBox").Text);
            Assert.Equal("Quiet Rooms Live", MetaDataTests.Track("Window Seat").Album);
        });
    }
}
