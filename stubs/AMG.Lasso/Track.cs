// Stand-in for the AMG.Lasso metadata recognition SDK: a recording and its album as the
// service (here the local catalogue read by Engine) describes them.
namespace AMG.Lasso
{
    public class Track
    {
        public readonly int Id;
        public readonly string Title;
        public readonly string Performers;
        public readonly string Genre;
        public readonly int Year;
        public readonly int TrackNumber;
        public readonly string Composers;
        public readonly Album Album;

        public Track(int id, string title, string performers, string genre, int year, int trackNumber, string composers, Album album)
        {
            Id = id; Title = title; Performers = performers; Genre = genre; Year = year;
            TrackNumber = trackNumber; Composers = composers; Album = album;
        }
    }

    public class Album
    {
        public readonly int Id;
        public readonly string Title;
        public readonly string Artist;
        public readonly int TrackCount;

        public Album(int id, string title, string artist, int trackCount)
        {
            Id = id; Title = title; Artist = artist; TrackCount = trackCount;
        }
    }
}
