namespace Neat
{
    /// <summary>
    /// Where the program keeps what it read from iTunes.
    /// </summary>
    public class ITunes
    {
        public static ITunes m_iTunes = new ITunes();

        /// <summary>
        /// The song's artwork as cached from its track, or null when none is cached.
        /// </summary>
        public string LibraryArtworkCachePath(ITunesSong song)
        {
            return song.GetOriginalTrackArtwork();
        }
    }
}
