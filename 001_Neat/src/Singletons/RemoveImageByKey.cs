using System.Windows.Forms;

namespace Singletons
{
    /// <summary>
    /// Removes the image under the key.
    /// </summary>
    internal static class RemoveImageByKey
    {
        internal static void Invoke(ImageList.ImageCollection images, string key)
        {
            images.RemoveByKey(key);
        }
    }
}
