using System.Windows.Forms;

namespace Singletons
{
    /// <summary>
    /// Sets how a picture box fits its image.
    /// </summary>
    internal static class SetPictureSizeMode
    {
        internal static void Invoke(PictureBox pictureBox, PictureBoxSizeMode mode)
        {
            pictureBox.SizeMode = mode;
        }
    }
}
