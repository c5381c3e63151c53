using System.Drawing;

namespace Singletons
{
    /// <summary>
    /// The image's height.
    /// </summary>
    internal static class ImageHeight
    {
        internal static int Invoke(Image image)
        {
            return image.Height;
        }
    }
}
