using System.Windows.Forms;

namespace Singletons
{
    /// <summary>
    /// Whether the images hold one under the key.
    /// </summary>
    internal static class ContainsImageKey
    {
        internal static bool Invoke(ImageList.ImageCollection images, string key)
        {
            return images.ContainsKey(key);
        }
    }
}
