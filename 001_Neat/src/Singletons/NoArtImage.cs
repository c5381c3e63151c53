using System.Drawing;

namespace Singletons
{
    /// <summary>
    /// The picture shown in place of artwork that could not be read.
    /// </summary>
    internal static class NoArtImage
    {
        internal static Image Invoke()
        {
            return ImageResources.noArt;
        }
    }
}
