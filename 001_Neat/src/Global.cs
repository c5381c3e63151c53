using System.Threading;

namespace Neat
{
    /// <summary>
    /// Helpers shared by the whole program.
    /// </summary>
    public static class Global
    {
        /// <summary>
        /// Pauses the calling thread, e.g. between two requests to one server.
        /// </summary>
        public static void gThreadSleep(int milliseconds)
        {
            Thread.Sleep(milliseconds);
        }
    }
}
