using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace Neat
{
    public partial class ITunesSong
    {
        /// <summary>
        /// The song's tags as Commit writes them to the track and reads them back.
        /// </summary>
        public ITSong currentmetadata
        {
            get
            {
                if (m_currentmetadata == null)
                {
                    m_currentmetadata = new ITSong(this);
                }
                return m_currentmetadata;
            }
        }
        private ITSong m_currentmetadata;

        /// <summary>
        /// When the track was added to iTunes.
        /// </summary>
        public DateTime DateAdded;

        /// <summary>
        /// The time the media file was last written when the song was read; Commit puts it back
        /// after writing tags, and a cached thumbnail is only reused while it carries this time.
        /// </summary>
        public DateTime LastWriteTime { get; set; }

        /// <summary>
        /// The cached thumbnail, whose time Commit sets back together with the media file's.
        /// </summary>
        public string TempTimePath
        {
            get { return GetAlbumartCacheDirectory() + Path.DirectorySeparatorChar + this.persistentId + "_thumb.jpg"; }
        }

        /// <summary>
        /// A library load builds new songs; one track is the same song in every load, so that what
        /// is kept for a song (its lookup result, its selection) is found again after a reload.
        /// </summary>
        public override bool Equals(object obj)
        {
            ITunesSong other = obj as ITunesSong;
            return other != null && other.persistentId == this.persistentId;
        }

        public override int GetHashCode()
        {
            return this.persistentId.GetHashCode();
        }

        /// <summary>
        /// The whole image drawn into a new bitmap of the given size.
        /// </summary>
        public static Bitmap ResizeImage(Image image, int width, int height)
        {
            Bitmap result = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(result))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(image, 0, 0, width, height);
            }
            return result;
        }
    }
}
