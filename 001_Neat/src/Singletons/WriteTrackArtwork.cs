using System.Drawing;
using Neat;

namespace Singletons
{
    /// <summary>
    /// Writes a cover file into a song's track.
    /// </summary>
    internal static class WriteTrackArtwork
    {
        internal static void Call(ITunesSong song, string artPath, out COMStatus settingResult, out Image newThumb, out COMStatus saveToCacheResult)
        {
            song.SetTrackArtwork(artPath, out settingResult, out newThumb, out saveToCacheResult);
        }
    }
}
