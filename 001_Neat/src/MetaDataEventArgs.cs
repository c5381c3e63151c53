using System;

namespace Neat
{
    public class MetaDataEventArgs : EventArgs
    {
        /// <summary>
        /// Each report of a song passes the same MetaData object, so it also shows later changes.
        /// </summary>
        public MetaData MetaData;

        public MetaDataEventArgs(MetaData metaData)
        {
            MetaData = metaData;
        }
    }
}
