using System.Drawing;
using Neat;

namespace Singletons
{
    /// <summary>
    /// An image drawn at a new size, saved to the path when asked.
    /// </summary>
    internal static class ScaleImage
    {
        internal static Image Invoke(Image image, int width, int height, string path, bool saveToFile)
        {
            return ITunesSong.ResizeImagev2(image, width, height, path, saveToFile);
        }
    }
}
