using System.Windows.Forms;

namespace Singletons
{
    /// <summary>
    /// Sets how a picture box fits its image.
    /// </summary>
    internal static class SingletonHolder0494
    {
        internal static void Invoke(PictureBox pictureBox, PictureBoxSizeMode mode)
        {
            pictureBox.SizeMode = mode;
        }
    }
}
