/*
 * Carries one status update for an album's fetch: the album, its status, and a list of newly
 * fetched image paths that starts empty. artFetchId reads the same status.
 */
using System;
using System.Collections.Generic;

namespace Neat
{
    public class ArtworkStatusEventArgs : EventArgs
    {
        public Album theAlbum;
        private ArtworkStatus status;
        public ArtworkStatus Status
        {
            get { return status; }
            set { status = value; }
        }
        public ArtworkStatus artFetchId
        {
            get { return status; }
        }
        public List<string> NewlyFetchedImagesPaths = new List<string>();          
    }
}
