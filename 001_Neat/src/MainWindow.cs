using iTunesLib;

namespace Neat
{
    /// <summary>
    /// The iTunes application the program works with.
    /// </summary>
    public static class MainWindow
    {
        private static iTunesApp application;

        /// <summary>
        /// Connects to iTunes on first use (starting it if needed); a failed start throws, and the
        /// next read tries again.
        /// </summary>
        public static iTunesApp iTunesApplicationWindow
        {
            get
            {
                if (application == null)
                {
                    application = new iTunesApp();
                }
                return application;
            }
        }
    }
}
