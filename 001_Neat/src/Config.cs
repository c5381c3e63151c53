namespace Neat
{
    /// <summary>
    /// Fixed settings of the program.
    /// </summary>
    public static class Config
    {
        /// <summary>
        /// The iTunes kinds that are not music and are left out when the library is read,
        /// separated by ';'.
        /// </summary>
        public static string KindsToIgnoreImport = "PDF document;MPEG-4 video file;QuickTime movie file;Internet audio stream";
    }
}
