namespace Neat
{
    public static class ITunesCOMHelper
    {
        /// <summary>
        /// Writes the song's tags back to iTunes; the status is the one Commit reports.
        /// </summary>
        public static void SaveMetaData(Song song, out COMStatus status)
        {
            song.Commit(out status);
        }
    }
}
