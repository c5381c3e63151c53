using System.Drawing;

namespace Singletons
{
    /// <summary>
    /// The image's width.
    /// </summary>
    internal static class ImageWidth
    {
        internal static int Invoke(Image image)
        {
            return image.Width;
        }
    }
}
