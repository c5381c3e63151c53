// Stand-in for Manina.Windows.Forms.ImageListViewItem, CacheState and ItemClickEventArgs (the
// ImageListView library): one image file shown in an ImageListView, with its thumbnail.
using System;
using System.Drawing;
using System.IO;

namespace Manina.Windows.Forms
{
    /// <summary>Whether an item's thumbnail has been made.</summary>
    public enum CacheState
    {
        Unknown,
        Cached,
        Error
    }

    public class ImageListViewItem
    {
        private Size dimensions;

        public ImageListViewItem(string fileName)
        {
            FileName = fileName;
            Text = Path.GetFileName(fileName);
            Index = -1;
        }

        public string FileName { get; private set; }

        /// <summary>Caption under the thumbnail; the file name to begin with.</summary>
        public string Text { get; set; }

        /// <summary>Shown when the mouse rests on the item.</summary>
        public string Tooltip { get; set; }

        public object Tag { get; set; }

        /// <summary>Position in the owning ImageListView's Items; -1 until added.</summary>
        public int Index { get; internal set; }

        /// <summary>Pixel size of the image in the file (0 x 0 if it cannot be read).</summary>
        public Size Dimensions
        {
            get
            {
                if (ThumbnailCacheState == CacheState.Unknown)
                    MakeThumbnail(new Size(96, 96));
                return dimensions;
            }
        }

        public CacheState ThumbnailCacheState { get; private set; }

        /// <summary>The image scaled to fit the thumbnail size; null until made or if the file could not be read.</summary>
        public Image ThumbnailImage { get; private set; }

        /// <summary>Reads the file and scales it, keeping its proportions, to fit in size.</summary>
        internal void MakeThumbnail(Size size)
        {
            try
            {
                using (FileStream stream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                using (Image image = Image.FromStream(stream))
                {
                    dimensions = image.Size;
                    float scale = Math.Min(1f, Math.Min((float)size.Width / image.Width, (float)size.Height / image.Height));
                    Bitmap thumbnail = new Bitmap(Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
                    using (Graphics g = Graphics.FromImage(thumbnail))
                    {
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        g.DrawImage(image, 0, 0, thumbnail.Width, thumbnail.Height);
                    }
                    ThumbnailImage = thumbnail;
                    ThumbnailCacheState = CacheState.Cached;
                }
            }
            catch (Exception)
            {
                ThumbnailImage = null;
                ThumbnailCacheState = CacheState.Error;
            }
        }
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(ImageListViewItem item)
        {
            Item = item;
        }

        /// <summary>The item clicked.</summary>
        public ImageListViewItem Item { get; private set; }
    }
}
