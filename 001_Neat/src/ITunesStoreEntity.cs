/*
 * Plain data holders for store search results: a base entity holds the fields shared by tracks and
 * collections, and two subclasses add their own. Subclass constructors only forward the shared
 * values to a base constructor and set their extra fields.
 */
namespace Neat
{
    public class ITunesStoreEntity
    {
        public string wrapperType;
        public string artistName;
        public string collectionName;
        public string artworkUrl100;
        public string primaryGenreName;
        /// <summary>
        /// No constructor assigns this field, so it stays null unless set directly.
        /// </summary>
        public string collectionID;
        /// <summary>
        /// Leaves every field at its default of null, for callers that fill fields one by one.
        /// </summary>
        public ITunesStoreEntity() { }

        /// <summary>
        /// primaryGenreName stays null with this overload.
        /// </summary>
        public ITunesStoreEntity(string wrapperType, string artistName, string collectionName, string artworkUrl100)
        {
            this.wrapperType = wrapperType;
            this.artistName = artistName;
            this.collectionName = collectionName;
            this.artworkUrl100 = artworkUrl100;
        }
        public ITunesStoreEntity(string wrapperType, string artistName, string collectionName, string artworkUrl100, string primaryGenreName)
        {
            this.wrapperType = wrapperType;
            this.artistName = artistName;
            this.collectionName = collectionName;
            this.artworkUrl100 = artworkUrl100;
            this.primaryGenreName = primaryGenreName;
        }
    }

    public class ITunesStoreTrack : ITunesStoreEntity
    {
        public string Kind;
        public string trackName;
        /// <summary>
        /// Neither constructor sets discNumber or trackNumber, so both stay 0 until assigned. The
        /// three ...FromAlbum strings likewise stay null.
        /// </summary>
        public int discNumber;
        public int trackNumber;
        public string ArtistofTrackFromAlbum;
        public string TitleofTrackFromAlbum;
        public string GenreofTrackFromAlbum;

        public ITunesStoreTrack() { }
        /// <summary>
        /// Takes collectionName before artistName, unlike the base, and swaps them back when
        /// forwarding. Mixing up the order at a call site would silently exchange artist and album.
        /// </summary>
        public ITunesStoreTrack(string wrapperType, string Kind, string trackName, string collectionName, string artistName, string artworkUrl100) : base(wrapperType, artistName, collectionName, artworkUrl100)
        {
            this.Kind = Kind;
            this.trackName = trackName;
        }

        public ITunesStoreTrack(string wrapperType, string Kind, string trackName, string collectionName, string artistName, string artworkUrl100, string primaryGenreName) : base(wrapperType, artistName, collectionName, artworkUrl100, primaryGenreName)
        {
            this.Kind = Kind;
            this.trackName = trackName;
        }
    }

    public class ITunesStoreCollection : ITunesStoreEntity
    {
        public string collectionType;

        public ITunesStoreCollection() { }
        /// <summary>
        /// Uses the same order as the track constructor, with collectionName before artistName.
        /// </summary>
        public ITunesStoreCollection(string wrapperType, string collectionType, string collectionName, string artistName, string artworkUrl100) : base(wrapperType, artistName, collectionName, artworkUrl100)
        {
            this.collectionType = collectionType;
        }
        /// <summary>
        /// Adds primaryGenreName, which the five-argument overload leaves null.
        /// </summary>
        public ITunesStoreCollection(string wrapperType, string collectionType, string collectionName, string artistName, string artworkUrl100, string primaryGenreName) : base(wrapperType, artistName, collectionName, artworkUrl100, primaryGenreName)
        {
            this.collectionType = collectionType;
        }
    }
    
}
