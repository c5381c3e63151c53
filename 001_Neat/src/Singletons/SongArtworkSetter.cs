using System.Drawing;
using System.Windows.Forms;

namespace Singletons
{
    /// <summary>
    /// Adds the image under the key.
    /// </summary>
    internal static class SongArtworkSetter
    {
        internal static void Invoke(ImageList.ImageCollection images, string key, Image image)
        {
            images.Add(key, image);
        }
    }
}
