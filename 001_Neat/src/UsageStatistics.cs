using System.Windows.Forms;

namespace Neat
{
    /// <summary>
    /// The full version's counts of saved metadata and artwork, kept in the main window's
    /// preferences (the trial counts are TrailNumSavedMetadata and TrailNumSavedArtwork).
    /// </summary>
    public class UsageStatistics
    {
        private UserPreferences preferences;

        public static UsageStatistics For(Form form)
        {
            UsageStatistics statistics = new UsageStatistics();
            statistics.preferences = ((FormMain)form).Preferences;
            return statistics;
        }

        public int SongsUpdated
        {
            get { return preferences.NumSavedMetadata; }
            set { preferences.NumSavedMetadata = value; }
        }

        public int ArtworksUpdated
        {
            get { return preferences.NumSavedArtwork; }
            set { preferences.NumSavedArtwork = value; }
        }
    }
}
