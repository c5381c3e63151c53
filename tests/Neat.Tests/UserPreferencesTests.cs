/*
 * Writes a UserPreferences with every shown field set away from its default to a file, loads that
 * file into a new instance and checks each field comes back equal, then removes the file's folder.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Neat;
using Xunit;

public class UserPreferencesTests
{
    [Fact]
    public void SavedPreferencesLoadBack()
    {
        // The random folder keeps runs apart; it is removed in the finally block with whatever
        // Save put in it.
        string path = Path.Combine(Path.GetTempPath(), "neat-tests-" + Path.GetRandomFileName(), "Settings.dat");
        try
        {
            UserPreferences saved = new UserPreferences();
            saved.IsMainWindowMaximized = true;
            saved.LibraryApplication = LibraryApplication.ITunes;
            saved.MainWindowLocation = new Point(40, 60);
            saved.MainWindowSize = new Size(900, 700);
            saved.ListViewState = new byte[] { 1, 2, 3 };
            // Two entries, so the check below also covers their order.
            saved.CheckedSongsMetadata = new List<string> { "0000000A0000000B", "00000001000000FF" };
            saved.TrailNumSavedMetadata = 7;
            saved.TrailNumSavedArtwork = 3;
            saved.OTOShown = true;
            saved.Save(path);

            // A fresh instance, so any value it has after Load came from the file.
            UserPreferences loaded = new UserPreferences();
            loaded.Load(path);

            Assert.True(loaded.IsMainWindowMaximized);
            Assert.Equal(LibraryApplication.ITunes, loaded.LibraryApplication);
            Assert.Equal(new Point(40, 60), loaded.MainWindowLocation);
            Assert.Equal(new Size(900, 700), loaded.MainWindowSize);
            Assert.Equal(new byte[] { 1, 2, 3 }, loaded.ListViewState);
            Assert.Equal(new[] { "0000000A0000000B", "00000001000000FF" }, loaded.CheckedSongsMetadata);
            Assert.Equal(7, loaded.TrailNumSavedMetadata);
            Assert.Equal(3, loaded.TrailNumSavedArtwork);
            Assert.True(loaded.OTOShown);
        }
        finally
        {
            // Recursive, and run even when an assertion fails.
            Directory.Delete(Path.GetDirectoryName(path), true);
        }
    }
}
