using System.Windows.Forms;

namespace Singletons
{
    /// <summary>
    /// The images of an image list.
    /// </summary>
    internal static class ImageListImages
    {
        internal static ImageList.ImageCollection Invoke(ImageList imageList)
        {
            return imageList.Images;
        }
    }
}
