using System.Drawing;
using Neat;

namespace Singletons
{
    /// <summary>
    /// The size that fits an image into a box, keeping its shape.
    /// </summary>
    internal static class FitImageSize
    {
        internal static Size Invoke(int width, int height, int boxWidth, int boxHeight)
        {
            return ITunesSong.GenerateImageDimensions(width, height, boxWidth, boxHeight);
        }
    }
}
