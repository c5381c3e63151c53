using Neat;

namespace Singletons
{
    /// <summary>
    /// The song's title, as shown in progress texts.
    /// </summary>
    internal static class InstanceHolder0842
    {
        internal static string Call(ITunesSong song)
        {
            return song.Title;
        }
    }
}
