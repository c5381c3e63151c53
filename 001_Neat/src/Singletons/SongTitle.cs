using Neat;

namespace Singletons
{
    /// <summary>
    /// The song's title, as shown in progress texts.
    /// </summary>
    internal static class SongTitle
    {
        internal static string Call(ITunesSong song)
        {
            return song.Title;
        }
    }
}
