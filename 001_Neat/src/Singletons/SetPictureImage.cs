using System.Drawing;
using System.Windows.Forms;

namespace Singletons
{
    /// <summary>
    /// Sets a picture box's image.
    /// </summary>
    internal static class SetPictureImage
    {
        internal static void SetImage(PictureBox pictureBox, Image image)
        {
            pictureBox.Image = image;
        }
    }
}
