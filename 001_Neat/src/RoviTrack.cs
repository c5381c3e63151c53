/*
 * Holds track and album metadata in public fields. The two setters copy only the identifier from
 * an AMG.Lasso Track or Album and turn it into a string, and callers fill in all other fields
 * themselves.
 */
using AMG.Lasso;


namespace Neat
{
    public class RoviTrack
    {
		public string track_Id;		
		public int track_RecordingId;
		public string track_KeyTitle;
		public string track_Title;
		public int track_Length;
		public int track_Year;	
		public string track_Genre_Code;
		public string track_Genre_Description;
		public string track_Performers;
		public string track_Composers;
		
		public string Album_Title;
		public string Album_Artist;		
		public string Album_ImageUri;
		public string Album_Id;
		public string Album_Date;
		public string Album_Genre_Code;
		public string Album_Genre_Description;
		public string Album_DiscCount;
		public int Album_Tracks_Count;
		
		public int Album_Track_DiscNumber;
		public int Album_Track_TrackNumber;

        public RoviTrack()
        {
        }
        
        public void SetLassoTrack(AMG.Lasso.Track t)
        {
            // A null track makes this throw a NullReferenceException, because nothing catches it
            // here.
            this.track_Id = t.Id.ToString();            
        }
        public void SetLassoAlbum(AMG.Lasso.Album a)
        {
            this.Album_Id = a.Id.ToString();
        }


    }
}
