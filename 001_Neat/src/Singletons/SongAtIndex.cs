using System.Collections;
using Neat;

namespace Singletons
{
    /// <summary>
    /// The song at the index of a song list.
    /// </summary>
    internal static class SongAtIndex
    {
        internal static ITunesSong Invoke(IList songs, int index)
        {
            return (ITunesSong)songs[index];
        }
    }
}
