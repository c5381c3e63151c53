using System.Collections.Generic;
using System.Drawing;

namespace Singletons
{
    /// <summary>
    /// The image at the index.
    /// </summary>
    internal static class ImageAtIndex
    {
        internal static Image Invoke(List<Image> images, int index)
        {
            return images[index];
        }
    }
}
