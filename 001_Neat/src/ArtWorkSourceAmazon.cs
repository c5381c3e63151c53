using System;

using System.IO;

using System.Net;

using System.Text.RegularExpressions;

using System.Collections.Generic;

using System.Text;

using System.Web;



namespace Neat
{

    /// <summary>
    /// Searches the store's result pages and returns image URLs ranked by how closely their text
    /// matches the album. An empty list means no match, a cancel, a timeout, or a failed fetch.
    /// </summary>
    public class ArtWorkSourceAmazon : IArtWorkSource
    {
        private int internetFailed = 0;

        private ArtWorkFetcher localAF;



        private HttpWebRequest theRequest;

        private HttpWebResponse theResponse;

        private StreamReader theStreamReader;

        public HttpWebRequest theWebRequest
        {
            get { return theRequest; }
        }

        public HttpWebResponse theWebResponse
        {
            get { return theResponse; }
        }

        public StreamReader theReadStream
        {
            get { return theStreamReader; }
        }

        private int finishedUrlGetNumber = 0;

        public int FinishedUrlGetNumber
        {
            get { return finishedUrlGetNumber; }
        }

        /// <summary>
        /// The name of this source
        /// </summary>
        public string Name
        {
            get { return "Amazon"; }
        }

        /// <summary>
        /// How many times did we get a web exception?
        /// </summary>
        public int InternetFailed
        {
            get { return internetFailed; }

            set { internetFailed = value; }
        }

        /// <summary>
        /// This is the diplomatic junction for Amazon's source. ArtWorkFetcher uses it to obtain the artwork URLs.
        /// This starts the master process and returns with the results.
        /// </summary>
        /// <param name="alb"></param>
        /// <param name="AF"></param>
        /// <returns></returns>
        public List<KeyValuePair<string, int>> GetArtwork(Album alb, ArtWorkFetcher AF)
        {
            // The fetcher is kept so the Tech methods can check cancel and timeout and report
            // status.
            this.localAF = AF;



            List<KeyValuePair<string, int>> workvector = new List<KeyValuePair<string, int>>();



            // We try the most specific method first.
            bool proceedAlb = !string.IsNullOrEmpty(alb.theActualAlbum);
            bool proceedAlr = !string.IsNullOrEmpty(alb.theAlbumArtist);
            if (proceedAlb && proceedAlr)
            {
                // Start the engine
                workvector = GetArtworkTech1(alb);
            }
            // InternetFailed is only ever increased in this class, so after any failed fetch on
            // this instance, every later empty result returns here without trying the next method.
            if (workvector.Count == 0) if (this.InternetFailed > 0) return workvector;



            // Second attempt if the first no.
            if (workvector.Count == 0 && proceedAlb != proceedAlr)
            {
                // A short pause separates consecutive requests to the store.
                System.Threading.Thread.Sleep(200);
                workvector = GetArtworkTech2(alb);
            }
            if (workvector.Count == 0) if (this.InternetFailed > 0) return workvector;



            // Third attempt. The final one. 
            if (workvector.Count == 0)
                if (proceedAlb && proceedAlr)
                {
                    System.Threading.Thread.Sleep(200);
                    workvector = GetArtworkTech3(alb);
                }
            return workvector;
        }



        /// <summary>
        /// First attempt in getting Amazon artwork. Use the AlbumArtist and the Album.
        /// </summary>
        /// <param name="alb"></param>
        /// <returns></returns>
        public List<KeyValuePair<string, int>> GetArtworkTech1(Album alb)
        {
            // Every early return below hands back this empty list.
            List<KeyValuePair<string, int>> workvector = new List<KeyValuePair<string, int>>();



            // So the first thing we do is first put the artists and album through the stringcleaner to remove garbage.
            StringCleaner mins = new StringCleaner();
            string theArtist = mins.Clean(alb.theAlbumArtist);
            string theAlbum = mins.Clean(alb.theActualAlbum);
            // Cancel and timeout are checked between each costly step, and both lead to an empty
            // result.
            if (localAF.pleaseCancel) return workvector;
            if (localAF.Timeout) return workvector;



            // Make the call to Amazon 
            string thePage = MakeAmazonCall(encodedSearchPrefix(theArtist, theAlbum));
            // A null body means both request forms failed or the page lacked the footer marker.
            // Either way it is counted as an internet failure.
            if (thePage == null)
            {
                localAF.SetStatus(ArtworkStatus.InProgress_Internet_Error_DuringFetch);
                this.InternetFailed = (this.InternetFailed + 1);
                return workvector;
            }



            // Re-encode the page text.
            Encoding utf8 = Encoding.UTF8;
            // Encoding a .NET string to UTF-8 and back gives the same text, except that any
            // unpaired surrogate becomes U+FFFD.
            thePage = Encoding.UTF8.GetString(utf8.GetBytes(thePage));



            // The token that starts each search result.
            string resultToken = "img alt=\"";
            // The token that locates the artwork url.
            string imageToken = "img alt=\"";
            // The token that ends the tag.
            string patternBit = " border=0 />";
            // This is the match including the URL and the artist and album.
            string patternBit2 = ".*(width=\"\\d+\" | height=\"\\d+\")";
            // Use the regular expression to find all the url<->album+artist matches
            Regex xRegex = new Regex(Regex.Escape(resultToken) + patternBit2);
            MatchCollection xMatches = xRegex.Matches(thePage);
            this.finishedUrlGetNumber += xMatches.Count;

            if (localAF.pleaseCancel) return workvector;
            if (localAF.Timeout) return workvector;



            // This loop uses a dictionary since that eliminates duplicates. 
            Dictionary<string, int> url_rating = new Dictionary<string, int>();
            // Results are collected in a dictionary keyed by tag text, so repeated results
            // collapse into one entry.
            foreach (Match match in xMatches)
            {
                // Any exception while cutting up one result skips just that result, so the loop
                // keeps going.
                try
                {
                    // Fetch the artist+album detail from the source html.
                    string URLPlusArtistPlusAlbumPart1 = thePage.Substring(match.Index + resultToken.Length);
                    // IndexOf returns -1 when the closing token is missing, so this test also
                    // drops those results, along with any result whose tag text is shorter than 30
                    // characters.
                    int terminator = URLPlusArtistPlusAlbumPart1.IndexOf(patternBit);
                    if (terminator < 30) continue;
                    if (terminator > (URLPlusArtistPlusAlbumPart1.Length - 1)) continue;
                    URLPlusArtistPlusAlbumPart1 = URLPlusArtistPlusAlbumPart1.Substring(0, terminator);



                    // Now extract the real artwork url from just before the match.
                    int indent = match.Index - 450;
                    if (indent < 0) continue;
                    string URLPlusArtistPlusAlbumPart2 = thePage.Substring(indent, 450);
                    int locOfIMG = URLPlusArtistPlusAlbumPart2.IndexOf(imageToken);
                    if (locOfIMG > -1)
                    {
                        URLPlusArtistPlusAlbumPart2 = URLPlusArtistPlusAlbumPart2.Substring(locOfIMG);
                        int anImage = URLPlusArtistPlusAlbumPart2.IndexOf(patternBit);
                        if (anImage == -1) continue;
                        URLPlusArtistPlusAlbumPart2 = URLPlusArtistPlusAlbumPart2.Substring(0, anImage);
                        // The text is split on '/' and the second segment (index 1) is what gets
                        // scored. At least four segments are required so that a short or odd tag
                        // is skipped rather than scored.
                        string[] cock = URLPlusArtistPlusAlbumPart2.Split(new char[] { '/' });
                        if (cock.Length < 4) continue;
                        string artwork = cock[1];
                        // The size marker is replaced with a space before scoring so that it does
                        // not count as a word in the similarity test.
                        artwork = artwork.Replace("SCLZZZZZZZ_", " ");



                        // At last, match the result up with the album + artist and store in dictionary.
                        FuzzySimilarity aC = new FuzzySimilarity();
                        int rating = aC.DecideCosineSimilarity((theArtist + " " + theAlbum), artwork);
                        // Only results with a positive score are kept. When the same tag text
                        // turns up more than once, the highest score wins.
                        if (rating > 0)
                        {
                            if (!url_rating.ContainsKey(URLPlusArtistPlusAlbumPart1))
                            {
                                url_rating.Add(URLPlusArtistPlusAlbumPart1, rating);
                            }
                            else
                            {
                                if (url_rating[URLPlusArtistPlusAlbumPart1] < rating)
                                {
                                    url_rating[URLPlusArtistPlusAlbumPart1] = rating;
                                }
                            }
                        }

                    }
                }
                catch (Exception)
                {
                }
            }



            // Turn the dictionary into a list.
            List<KeyValuePair<string, int>> finalList = new List<KeyValuePair<string, int>>();
            foreach (string item in url_rating.Keys) finalList.Add(new KeyValuePair<string, int>(item, url_rating[item]));
            // A cancel or timeout here still returns the empty list, throwing away the results
            // already gathered.
            if (localAF.pleaseCancel) return workvector;
            if (localAF.Timeout) return workvector;



            // Add the sizing information to the URL that wouldn't be there otherwise... NOTE. Only the Amazon ones have
            // that peculiarity...
            for (int k = 0; k < finalList.Count; k++)
            {
                KeyValuePair<string, int> now = finalList[k];
                string URL = now.Key;
                // Everything from the first '_' onward is dropped and the fixed size suffix is
                // added. For example, "abc_x_y" becomes "abc_SCLZZZZZZZ_.jpg". A key with no '_'
                // keeps its whole text before the suffix.
                string[] nnn = URL.Split(new char[] { '_' });
                URL = nnn[0] + "_SCLZZZZZZZ_.jpg";
                workvector.Add(new KeyValuePair<string, int>(URL, finalList[k].Value));
            }
            return workvector;
        }



        /// <summary>
        /// Second attempt.
        /// </summary>
        /// <param name="alb"></param>
        /// <returns></returns>
        public List<KeyValuePair<string, int>> GetArtworkTech2(Album alb)
        {
            // Same flow as Tech1, but the query and the scoring use a single field.
            List<KeyValuePair<string, int>> workvector = new List<KeyValuePair<string, int>>();



            // So the first thing we do is first put the artists and album through the stringcleaner to remove garbage.
            StringCleaner mins = new StringCleaner();
            string justOne;
            // The artist is preferred. The album is used only when the artist is null or empty.
            if (!string.IsNullOrEmpty(alb.theAlbumArtist)) justOne = alb.theAlbumArtist; else justOne = alb.theActualAlbum;
            justOne = mins.Clean(justOne);
            if (localAF.pleaseCancel) return workvector;
            if (localAF.Timeout) return workvector;



            // Make the call to Amazon 
            string thePage = MakeAmazonCall(encodedQuotationMarks(justOne));
            if (thePage == null)
            {
                localAF.SetStatus(ArtworkStatus.InProgress_Internet_Error_DuringFetch);
                this.InternetFailed = (this.InternetFailed + 1);
                return workvector;
            }



            // Re-encode the page text.
            Encoding utf8 = Encoding.UTF8;
            thePage = Encoding.UTF8.GetString(utf8.GetBytes(thePage));



            // The token that starts each search result.
            string resultToken = "img alt=\"";
            // The token that locates the artwork url.
            string imageToken = "img alt=\"";
            // The token that ends the tag.
            string patternBit = " border=0 />";
            // This is the match including the URL and the artist and album.
            string patternBit2 = ".*(width=\"\\d+\" | height=\"\\d+\")";
            // Use the regular expression to find all the url<->album+artist matches
            Regex xRegex = new Regex(Regex.Escape(resultToken) + patternBit2);
            MatchCollection xMatches = xRegex.Matches(thePage);
            this.finishedUrlGetNumber += xMatches.Count;



            if (localAF.pleaseCancel) return workvector;
            if (localAF.Timeout) return workvector;



            // This loop uses a dictionary since that eliminates duplicates. 
            Dictionary<string, int> url_rating = new Dictionary<string, int>();
            foreach (Match match in xMatches)
            {
                try
                {
                    // Fetch the artist+album detail from the source html.
                    string URLPlusArtistPlusAlbumPart1 = thePage.Substring(match.Index + resultToken.Length);
                    int terminator = URLPlusArtistPlusAlbumPart1.IndexOf(patternBit);
                    if (terminator < 30) continue;
                    if (terminator > (URLPlusArtistPlusAlbumPart1.Length - 1)) continue;
                    URLPlusArtistPlusAlbumPart1 = URLPlusArtistPlusAlbumPart1.Substring(0, terminator);



                    // Now extract the real artwork url from just before the match.
                    int indent = match.Index - 450;
                    if (indent < 0) continue;
                    string URLPlusArtistPlusAlbumPart2 = thePage.Substring(indent, 450);
                    int locOfIMG = URLPlusArtistPlusAlbumPart2.IndexOf(imageToken);
                    if (locOfIMG > -1)
                    {
                        URLPlusArtistPlusAlbumPart2 = URLPlusArtistPlusAlbumPart2.Substring(locOfIMG);
                        int anImage = URLPlusArtistPlusAlbumPart2.IndexOf(patternBit);
                        if (anImage == -1) continue;
                        URLPlusArtistPlusAlbumPart2 = URLPlusArtistPlusAlbumPart2.Substring(0, anImage);
                        string[] cock = URLPlusArtistPlusAlbumPart2.Split(new char[] { '/' });
                        if (cock.Length < 4) continue;
                        string artwork = cock[1];
                        artwork = artwork.Replace("SCLZZZZZZZ_", " ");



                        // At last, match the result up with the album + artist and store in dictionary.
                        FuzzySimilarity aC = new FuzzySimilarity();
                        // Here the score compares the result against a single field instead of
                        // artist plus album.
                        int rating = aC.DecideCosineSimilarity(justOne, artwork);
                        if (rating > 0)
                        {
                            if (!url_rating.ContainsKey(URLPlusArtistPlusAlbumPart1))
                            {
                                url_rating.Add(URLPlusArtistPlusAlbumPart1, rating);
                            }
                            else
                            {
                                if (url_rating[URLPlusArtistPlusAlbumPart1] < rating)
                                {
                                    url_rating[URLPlusArtistPlusAlbumPart1] = rating;
                                }
                            }
                        }

                    }
                }
                catch (Exception)
                {
                }
            }



            // Turn the dictionary into a list.
            List<KeyValuePair<string, int>> finalList = new List<KeyValuePair<string, int>>();
            foreach (string item in url_rating.Keys) finalList.Add(new KeyValuePair<string, int>(item, url_rating[item]));

            if (localAF.pleaseCancel) return workvector;
            if (localAF.Timeout) return workvector;



            // Add the sizing information to the URL that wouldn't be there otherwise... NOTE. Only the Amazon ones have
            // that peculiarity...
            for (int k = 0; k < finalList.Count; k++)
            {
                KeyValuePair<string, int> now = finalList[k];
                string URL = now.Key;
                string[] nnn = URL.Split(new char[] { '_' });
                URL = nnn[0] + "_SCLZZZZZZZ_.jpg";
                workvector.Add(new KeyValuePair<string, int>(URL, finalList[k].Value));
            }
            return workvector;
        }



        /// <summary>
        /// Third attempt in getting Amazon artwork. Use just the Album.
        /// </summary>
        /// <param name="alb"></param>
        /// <returns></returns>
        public List<KeyValuePair<string, int>> GetArtworkTech3(Album alb)
        {
            // Same flow as Tech1, but the query and the scoring use only the album.
            List<KeyValuePair<string, int>> workvector = new List<KeyValuePair<string, int>>();



            // So the first thing we do is first put the artists and album through the stringcleaner to remove garbage.
            StringCleaner mins = new StringCleaner();
            string theAlbum = mins.Clean(alb.theActualAlbum);
            if (localAF.pleaseCancel) return workvector;
            if (localAF.Timeout) return workvector;



            // Make the call to Amazon 
            string thePage = MakeAmazonCall(encodedQuotationMarks(theAlbum));
            if (thePage == null)
            {
                localAF.SetStatus(ArtworkStatus.InProgress_Internet_Error_DuringFetch);
                this.InternetFailed = (this.InternetFailed + 1);
                return workvector;
            }



            // Re-encode the page text.
            Encoding utf8 = Encoding.UTF8;
            thePage = Encoding.UTF8.GetString(utf8.GetBytes(thePage));



            // The token that starts each search result.
            string resultToken = "img alt=\"";
            // The token that locates the artwork url.
            string imageToken = "img alt=\"";
            // The token that ends the tag.
            string patternBit = " border=0 />";
            // This is the match including the URL and the artist and album.
            string patternBit2 = ".*(width=\"\\d+\" | height=\"\\d+\")";
            // Use the regular expression to find all the url<->album+artist matches
            Regex xRegex = new Regex(Regex.Escape(resultToken) + patternBit2);
            MatchCollection xMatches = xRegex.Matches(thePage);
            this.finishedUrlGetNumber += xMatches.Count;



            if (localAF.pleaseCancel) return workvector;
            if (localAF.Timeout) return workvector;



            // This loop uses a dictionary since that eliminates duplicates. 
            Dictionary<string, int> url_rating = new Dictionary<string, int>();
            foreach (Match match in xMatches)
            {
                try
                {
                    // Fetch the artist+album detail from the source html.
                    string URLPlusArtistPlusAlbumPart1 = thePage.Substring(match.Index + resultToken.Length);
                    int terminator = URLPlusArtistPlusAlbumPart1.IndexOf(patternBit);
                    if (terminator < 30) continue;
                    if (terminator > (URLPlusArtistPlusAlbumPart1.Length - 1)) continue;
                    URLPlusArtistPlusAlbumPart1 = URLPlusArtistPlusAlbumPart1.Substring(0, terminator);



                    // Now extract the real artwork url from just before the match.
                    int indent = match.Index - 450;
                    if (indent < 0) continue;
                    string URLPlusArtistPlusAlbumPart2 = thePage.Substring(indent, 450);
                    int locOfIMG = URLPlusArtistPlusAlbumPart2.IndexOf(imageToken);
                    if (locOfIMG > -1)
                    {
                        URLPlusArtistPlusAlbumPart2 = URLPlusArtistPlusAlbumPart2.Substring(locOfIMG);
                        int anImage = URLPlusArtistPlusAlbumPart2.IndexOf(patternBit);
                        if (anImage == -1) continue;
                        URLPlusArtistPlusAlbumPart2 = URLPlusArtistPlusAlbumPart2.Substring(0, anImage);
                        string[] cock = URLPlusArtistPlusAlbumPart2.Split(new char[] { '/' });
                        if (cock.Length < 4) continue;
                        string artwork = cock[1];
                        artwork = artwork.Replace("SCLZZZZZZZ_", " ");



                        // At last, match the result up with the album and store in dictionary.
                        FuzzySimilarity aC = new FuzzySimilarity();
                        // Only the album is scored, matching the album-only query above.
                        int rating = aC.DecideCosineSimilarity(theAlbum, artwork);
                        if (rating > 0)
                        {
                            if (!url_rating.ContainsKey(URLPlusArtistPlusAlbumPart1))
                            {
                                url_rating.Add(URLPlusArtistPlusAlbumPart1, rating);
                            }
                            else
                            {
                                if (url_rating[URLPlusArtistPlusAlbumPart1] < rating)
                                {
                                    url_rating[URLPlusArtistPlusAlbumPart1] = rating;
                                }
                            }
                        }

                    }
                }
                catch (Exception)
                {
                }
            }



            // Turn the dictionary into a list.
            List<KeyValuePair<string, int>> finalList = new List<KeyValuePair<string, int>>();
            foreach (string item in url_rating.Keys) finalList.Add(new KeyValuePair<string, int>(item, url_rating[item]));

            if (localAF.pleaseCancel) return workvector;
            if (localAF.Timeout) return workvector;



            // Add the sizing information to the URL that wouldn't be there otherwise... NOTE. Only the Amazon ones have
            // that peculiarity...
            for (int k = 0; k < finalList.Count; k++)
            {
                KeyValuePair<string, int> now = finalList[k];
                string URL = now.Key;
                string[] nnn = URL.Split(new char[] { '_' });
                URL = nnn[0] + "_SCLZZZZZZZ_.jpg";
                workvector.Add(new KeyValuePair<string, int>(URL, finalList[k].Value));
            }
            return workvector;
        }







        private string encodedQuotationMarks(string input)
        {
            // This produces the query tail that follows field-keywords=. UrlEncode turns spaces
            // into '+', so "Abba Gold" becomes "artist=Abba+Gold".
            string a = "artist=" + HttpUtility.UrlEncode(input);
            return a;
        }

        private string encodedSearchPrefix(string input, string thealbum)
        {
            // Artist and album are joined with one space before encoding. For example, "Abba" and
            // "Gold" give "artist=Abba+Gold".
            string a = "artist=" + HttpUtility.UrlEncode(input + " " + thealbum);
            return a;
        }

        // This function makes an Amazon call. It actually resides here since there might be more artwork servers in a later version.
        // This function ultimately returns the actual body of the web page. Much of the Amazon error checking is done higher up the fields.
        public string MakeAmazonCall(string querypart2)
        {
            string URL1 = @"http://www.amazon.co.uk/s/ref=sr_nr_k_0_p_lu_g2/277-5537594-2415045?__mk_en_GB=%C3%85M%C3%85%C5%BD%C3%95%C3%91&amp;sprefix=falling+in&amp;field-keywords=<arg1>";
            string URL2 = @"http://www.amazon.co.uk/s/ref=sr_nr_k_0_p_lu_g2/277-5537594-2415045?__mk_en_GB=%C3%85M%C3%85%C5%BD%C3%95%C3%91&amp;sprefix=falling+<arg1>&amp;field-keywords=<arg2>";
            string query = URL1.Replace("<arg1>", querypart2);
            // If the first request fails, the second URL form is tried once after a short pause. A
            // second failure returns null.
            string clob = MakeWebRequest(query);
            if (clob == null)
            {
                System.Threading.Thread.Sleep(200);
                query = URL2.Replace("<arg2>", querypart2);
                clob = MakeWebRequest(query);
                if (clob == null) return null;
            }
            if (clob != null)
            {
                // A page counts as valid only if it contains the footer marker. This also turns
                // the "exception" text from MakeWebRequest into null, since that text has no
                // footer.
                if (clob.Contains("amazon-footer")) return clob;
            }
            return null;
        }



        // This function makes a call returning just the results of the web access, which is usually a string 
        // database but it does open the ability to generalise to XML.
        public string MakeWebRequest(string query)
        {
            string result;

            try
            {
                // The last request, response and reader are kept in fields and exposed through the
                // read-only properties above.
                this.theRequest = (HttpWebRequest)HttpWebRequest.Create(query);
                theRequest.Accept = "*/*";
                theRequest.Proxy = WebRequest.DefaultWebProxy;
                // The system proxy is used with the logged-on user's credentials.
                theRequest.Proxy.Credentials = CredentialCache.DefaultCredentials;
                // The 10 s limit covers getting the response, and the 20 s limit covers each read
                // from the stream.
                theRequest.Timeout = 10000;
                theRequest.ReadWriteTimeout = 20000;
                using (this.theResponse = (HttpWebResponse)theRequest.GetResponse())
                {
                    Stream webr = theResponse.GetResponseStream();
                    this.theStreamReader = new StreamReader(webr, Encoding.UTF8);
                    result = theStreamReader.ReadToEnd();
                    theResponse.Close();
                    theStreamReader.Close();
                }
            }
            catch (System.Net.WebException)
            {
                return null;
            }
            catch (System.Exception)
            {
                result = "exception";
            }
            return result;
        }
    }
}
