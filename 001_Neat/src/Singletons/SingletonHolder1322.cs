using System.Collections.Generic;
using System.Drawing;

namespace Singletons
{
    /// <summary>
    /// The image at the index.
    /// </summary>
    internal static class SingletonHolder1322
    {
        internal static Image Invoke(List<Image> images, int index)
        {
            return images[index];
        }
    }
}
