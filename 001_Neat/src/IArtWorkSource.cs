using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Neat
{
	/// <summary>
	/// Contract for an artwork provider; GetArtwork returns pairs of a string and an int for an
	/// album.
	/// </summary>
	public interface IArtWorkSource
	{
		string Name
		{
			get;
		}

		int InternetFailed
		{
			get;
			set;
		}

		List<KeyValuePair<string, int>> GetArtwork(Album alb, ArtWorkFetcher AF);

		HttpWebRequest theWebRequest
		{
			get;
		}

		HttpWebResponse theWebResponse
		{
			get;
		}

		StreamReader theReadStream
		{
			get;
		}

		/// <summary>
		/// How many search results the source has read, matching or not.
		/// </summary>
		int FinishedUrlGetNumber
		{
			get;
		}
	}
}
