namespace Neat
{
    /// <summary>
    /// One song's metadata lookup: its status and the values the lookup found. The status and the
    /// song are also read under the other names the form uses.
    /// </summary>
    public class MetaData
    {
        public Song Song;
        public MetaDataStatus Status = MetaDataStatus.None;

        public string m_SongName;
        public string Artist;
        public string Album;
        public string Genre;
        public string Year;
        public string Track;
        public string Comment;
        public string FileName;

        public MetaData()
        {
        }

        public MetaData(Song song)
        {
            Song = song;
        }

        public Song song
        {
            get { return Song; }
            set { Song = value; }
        }

        public MetaDataStatus MetaDataStatus
        {
            get { return Status; }
            set { Status = value; }
        }

        public MetaDataStatus metaResult
        {
            get { return Status; }
            set { Status = value; }
        }

        public MetaDataStatus m_Status
        {
            get { return Status; }
        }

        public string Display_Artist()
        {
            return Artist;
        }

        public string Display_Album()
        {
            return Album;
        }

        public string Display_Path()
        {
            return Song != null ? Song.FullPath : null;
        }
    }
}
