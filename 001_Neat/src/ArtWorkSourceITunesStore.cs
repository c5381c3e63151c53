/*
 * Looks up album cover image addresses from a remote store search service and returns them ranked
 * by how closely each result matches the album. GetArtwork is the entry point: it stores the
 * fetcher it is given, runs one or two search techniques, and stops early once an earlier network
 * failure has been counted. Each technique builds a query, fetches JSON through
 * MakeITunesStoreCall and MakeWebRequest, parses it with ParseItunesStoreJSONResponse, scores each
 * entry with FuzzySimilarity, and keeps the best score per image address. Between steps each
 * technique checks the shared fetcher's about_to_destruct and Timeout flags, so a cancelled or
 * timed-out fetch returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.IO;
using System.Net;
using System.Web;
using Singletons;

namespace Neat
{
    /// <summary>
    /// Artwork source that returns (image address, score) pairs, highest score first; the fetcher
    /// field and the counters are per instance and persist across albums.
    /// </summary>
    public class ArtWorkSourceITunesStore : IArtWorkSource
    {
        /// <summary>
        /// These three properties expose whatever MakeWebRequest last created; each new request
        /// overwrites them.
        /// </summary>
        public HttpWebRequest theWebRequest { get { return myHttpWebRequest; } }
        public HttpWebResponse theWebResponse { get { return myHttpWebResponse; } }
        public StreamReader theReadStream { get { return myStreamReader; } }
        /// <summary>
        /// Counts parsed store entities (not URLs) added up over every technique call on this
        /// instance; it is never reset here.
        /// </summary>
        private int finishedUrlGetNumber = 0;
        public int FinishedUrlGetNumber { get { return finishedUrlGetNumber; } }

        public string Name
        {
            get
            {
                return "iTunes Store";
            }
        }
        /// <summary>
        /// Incremented each time a technique gets no usable reply; GetArtwork treats any value
        /// above zero as a reason to skip further techniques, and only the public setter can clear
        /// it.
        /// </summary>
        private int internetFailed=0;
        public int InternetFailed { get { return internetFailed; } set { internetFailed = value; } }

        /// <summary>
        /// Set by GetArtwork on every call; the Tech methods read its flags and call SetStatus, so
        /// calling them before GetArtwork has run would dereference null.
        /// </summary>
        private ArtWorkFetcher myArtWorkFetcher;
        public ArtWorkSourceITunesStore()
        {
        }


        /// <summary>
        /// Tries Tech1 (search by artist, match on album name) first, and Tech2 (search by album
        /// name, match on artist or composer) only if Tech1 found nothing. For example, an album
        /// with a name and composer but a blank artist skips Tech1 and goes straight to Tech2.
        /// </summary>
        public List<KeyValuePair<string,int>> GetArtwork(Album alb , ArtWorkFetcher AF)
        {
            myArtWorkFetcher = AF;
            List<KeyValuePair<string, int>> vaReturn = new List<KeyValuePair<string, int>>();

            bool AlbumNameNotNullOrWhitespace = !string.IsNullOrWhiteSpace(alb.Name);
            bool ArtistNotNullOrWhitespace = !string.IsNullOrWhiteSpace(alb.Artist);
            bool ComposerNotNullOrWhitespace = !string.IsNullOrWhiteSpace(alb.Composer);

            // Tech1 needs both an artist to search by and an album name to compare results with.
            if(ArtistNotNullOrWhitespace)
            {
                if (AlbumNameNotNullOrWhitespace)
                {
                    vaReturn = GetArtworkTech1(alb);
                }
            }
            // An empty result with a failure counted (now or on an earlier album) means the
            // network is treated as down, so the second request is not attempted.
            if (vaReturn.Count == 0)
            {
                if (InternetFailed > 0)
                {
                    return vaReturn;
                }
            }
            if (vaReturn.Count == 0)
            {
                if (AlbumNameNotNullOrWhitespace)
                {
                    // Tech2 searches by album name and scores by artist or composer, so it needs
                    // the name plus at least one of those two.
                    if (ArtistNotNullOrWhitespace || ComposerNotNullOrWhitespace)
                    {
                        // Short pause before the second web request.
                        Global.gThreadSleep(200);
                        vaReturn = GetArtworkTech2(alb);
                    }
                }
            }
            if (vaReturn.Count == 0)
            {
                if (InternetFailed > 0)
                {
                    return vaReturn;
                }
            }
            return vaReturn;
        }


        /// <summary>
        /// Searches by the cleaned artist, keeps only collection entries, and scores each by how
        /// closely its collection name matches the cleaned album name.
        /// </summary>
        public List<KeyValuePair<string, int>> GetArtworkTech1(Album alb)
        {
            List<KeyValuePair<string, int>> vaReturn = new List<KeyValuePair<string, int>>();

            // All three fields are cleaned the same way before being used in queries or
            // comparisons.
            StringCleaner  vaRemover = new StringCleaner();
            string vArtist = vaRemover.TitleReplacement( alb.Artist );
            string vName = vaRemover.TitleReplacement(alb.Name);
            string vComposer = vaRemover.TitleReplacement(alb.Composer);

            // Cancellation points: vaReturn is only filled in the final loop, so every early
            // return from these checks yields an empty list.
            if (myArtWorkFetcher.about_to_destruct) { return vaReturn; }
            if (myArtWorkFetcher.Timeout) { return vaReturn; }

            string vsxml = MakeITunesStoreCall(MakeTheSearchStringDebug(vArtist, vName, vComposer)); 
            // Null here means both base addresses failed or the reply lacked the expected marker;
            // the fetcher is flagged and the failure counter raised so GetArtwork stops trying.
            if (vsxml == null)
            {
                myArtWorkFetcher.SetStatus(ArtworkStatus.InProgress_Internet_Error_DuringFetch);
                InternetFailed = InternetFailed + 1;
        		return vaReturn;
            }

            if (myArtWorkFetcher.about_to_destruct) { return vaReturn; }
            if (myArtWorkFetcher.Timeout) { return vaReturn; }

            // Only entries whose wrapperType is "collection" come back from the parser.
            List<ITunesStoreEntity> tracksAndCollections = ParseItunesStoreJSONResponse(vsxml, "collection");
            finishedUrlGetNumber += tracksAndCollections.Count;

            if (myArtWorkFetcher.about_to_destruct) { return vaReturn; }
            if (myArtWorkFetcher.Timeout) { return vaReturn; }


            // enter results into dict 
            Dictionary<string, int> debugResults = new Dictionary<string, int>();

            // Entries that are not collections, or lack a name or image address, are skipped.
            for (int i = 0; i < tracksAndCollections.Count; i++ )
            {
                ITunesStoreCollection theCollection=null;
                try {
                    theCollection = tracksAndCollections[i] as ITunesStoreCollection ;
                } catch (Exception) { }
                if (theCollection == null) { continue; }
                if (theCollection.collectionName == null) { continue; }
                if (theCollection.artworkUrl100 == null) { continue; }

                FuzzySimilarity vaSimilarity = new FuzzySimilarity();
                int vapoints = vaSimilarity.ComputeScore(vName, theCollection.collectionName);

                // Zero or negative scores are dropped. Several entries can share one image
                // address; the highest score wins, so scores 60 then 75 then 50 for the same
                // address leave 75.
                if (vapoints > 0)
                {
                    if (!debugResults.ContainsKey(theCollection.artworkUrl100))
                    {
                        debugResults.Add(theCollection.artworkUrl100, vapoints);
                    }
                    else if (debugResults[theCollection.artworkUrl100] < vapoints)
                    {
                        debugResults[theCollection.artworkUrl100] = vapoints;
                    }
                }
            }


            // see how it all turned out 
            List<KeyValuePair<string, int>> goodResults = new List<KeyValuePair<string, int>>();
            foreach (string k in debugResults.Keys)
            {
                goodResults.Add(new KeyValuePair<string, int>(k, debugResults[k]));
            }

            // Sorts by score descending by swapping the comparison order, so scores 40, 90, 65
            // come out as 90, 65, 40.
            goodResults.Sort(delegate(KeyValuePair<string, int> first, KeyValuePair<string, int> second)
            {
                return second.Value.CompareTo(first.Value);
            });

            if (myArtWorkFetcher.about_to_destruct) { return vaReturn; }
            if (myArtWorkFetcher.Timeout) { return vaReturn; }

            for (int i = 0; i < goodResults.Count; i++)
            {
                KeyValuePair<string, int> x1 = goodResults[i];
                // Each returned key is the image address, a space, and a fixed string from the
                // string table; the score is carried over unchanged.
                string kkkk = string.Concat(x1.Key, " ", StringTable.ReadString(5280));

                vaReturn.Add(new KeyValuePair<string, int>(kkkk, goodResults[i].Value ));
            }
            return vaReturn;
        }
        /// <summary>
        /// Searches by cleaned album name, keeps only track entries, and scores each by artist
        /// similarity and by composer against the track name, keeping the best score per image
        /// address.
        /// </summary>
        public List<KeyValuePair<string, int>> GetArtworkTech2(Album alb)
        {
            List<KeyValuePair<string, int>> vaReturn = new List<KeyValuePair<string, int>>();

            StringCleaner vaRemover = new StringCleaner();
            string vArtist = vaRemover.TitleReplacement(alb.Artist);
            string vName = vaRemover.TitleReplacement(alb.Name);
            string vComposer = vaRemover.TitleReplacement(alb.Composer);


            if (myArtWorkFetcher.about_to_destruct) { return vaReturn; }
            if (myArtWorkFetcher.Timeout) { return vaReturn; }

            // The album name goes into the query here; the artist and composer are only used
            // afterwards for scoring.
            string vsxml = MakeITunesStoreCall(MakeTheSearchStringCALLTWO(vArtist, vName, vComposer));
            if (vsxml == null)
            {
                myArtWorkFetcher.SetStatus(ArtworkStatus.InProgress_Internet_Error_DuringFetch);
                InternetFailed = InternetFailed + 1;
                return vaReturn;
            }

            if (myArtWorkFetcher.about_to_destruct) { return vaReturn; }
            if (myArtWorkFetcher.Timeout) { return vaReturn; }


            // Only entries whose wrapperType is "track" are kept.
            List<ITunesStoreEntity> tracksAndCollections = ParseItunesStoreJSONResponse(vsxml, "track");
            finishedUrlGetNumber += tracksAndCollections.Count;

            if (myArtWorkFetcher.about_to_destruct) { return vaReturn; }
            if (myArtWorkFetcher.Timeout) { return vaReturn; }


            // enter results into dict 
            Dictionary<string, int> debugResults = new Dictionary<string, int>();

            for (int i = 0; i < tracksAndCollections.Count; i++)
            {
                ITunesStoreTrack theCollection=null;
                try {
                    theCollection = tracksAndCollections[i] as ITunesStoreTrack;
                } catch (Exception) { }
                if (theCollection == null) { continue; }
                if (theCollection.artistName == null) { continue; }
                if (theCollection.artworkUrl100 == null) { continue; }

                // A blank artist skips artist scoring, so with only a composer the ranking rests
                // on the composer comparison alone.
                if (!string.IsNullOrWhiteSpace(vArtist))
                {
                    FuzzySimilarity vaSimilarity = new FuzzySimilarity();
                    int vapoints = vaSimilarity.ComputeScore(vArtist, theCollection.artistName);

                    if (vapoints > 0)
                    {
                        if (!debugResults.ContainsKey(theCollection.artworkUrl100))
                        {
                            debugResults.Add(theCollection.artworkUrl100, vapoints);
                        }
                        else if (debugResults[theCollection.artworkUrl100] < vapoints)
                        {
                            debugResults[theCollection.artworkUrl100] = vapoints;
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(vComposer))
                {
                    FuzzySimilarity vaSimilarity = new FuzzySimilarity();
                    // The composer is compared with the track name, not with the artist name.
                    int vapoints = vaSimilarity.ComputeScore(vComposer, theCollection.trackName);

                    // Both comparisons feed the same dictionary, so a track scoring 40 on artist
                    // and 70 on composer is stored at 70.
                    if (vapoints > 0)
                    {
                        if (!debugResults.ContainsKey(theCollection.artworkUrl100))
                        {
                            debugResults.Add(theCollection.artworkUrl100, vapoints);
                        }
                        else if (debugResults[theCollection.artworkUrl100] < vapoints)
                        {
                            debugResults[theCollection.artworkUrl100] = vapoints;
                        }
                    }
                }
            }


            // see how it all turned out 
            List<KeyValuePair<string, int>> goodResults = new List<KeyValuePair<string, int>>();
            foreach (string k in debugResults.Keys)
            {
                goodResults.Add(new KeyValuePair<string, int>(k, debugResults[k]));
            }

            goodResults.Sort(delegate(KeyValuePair<string, int> first, KeyValuePair<string, int> second)
            {
                return second.Value.CompareTo(first.Value);
            });

            if (myArtWorkFetcher.about_to_destruct) { return vaReturn; }
            if (myArtWorkFetcher.Timeout) { return vaReturn; }

            for (int i = 0; i < goodResults.Count; i++)
            {
                KeyValuePair<string, int> x1 = goodResults[i];
                string kkkk = string.Concat(x1.Key, " ", StringTable.ReadString(5280));

                vaReturn.Add(new KeyValuePair<string, int>(kkkk, goodResults[i].Value ));
            }

            return vaReturn;
        }
        /// <summary>
        /// Searches by cleaned composer, keeps only track entries, and scores each by how closely
        /// its collection name matches the cleaned album name.
        /// </summary>
        public List<KeyValuePair<string, int>> GetArtworkTech3(Album alb)
        {
            List<KeyValuePair<string, int>> vaReturn = new List<KeyValuePair<string, int>>();

            StringCleaner vaRemover = new StringCleaner();
            string vArtist = vaRemover.TitleReplacement(alb.Artist);
            string vName = vaRemover.TitleReplacement(alb.Name);
            string vComposer = vaRemover.TitleReplacement(alb.Composer);


            if (myArtWorkFetcher.about_to_destruct) { return vaReturn; }
            if (myArtWorkFetcher.Timeout) { return vaReturn; }

            // The composer is the only field placed in this query.
            string vsxml = MakeITunesStoreCall(MakeTheSearchStringCALLONE(vArtist, vName, vComposer));
            if (vsxml == null)
            {
                myArtWorkFetcher.SetStatus(ArtworkStatus.InProgress_Internet_Error_DuringFetch);
                InternetFailed = InternetFailed + 1;
                return vaReturn;
            }

            if (myArtWorkFetcher.about_to_destruct) { return vaReturn; }
            if (myArtWorkFetcher.Timeout) { return vaReturn; }


            List<ITunesStoreEntity> tracksAndCollections = ParseItunesStoreJSONResponse(vsxml, "track");
            finishedUrlGetNumber += tracksAndCollections.Count;

            if (myArtWorkFetcher.about_to_destruct) { return vaReturn; }
            if (myArtWorkFetcher.Timeout) { return vaReturn; }


            // enter results into dict 
            Dictionary<string, int> debugResults = new Dictionary<string, int>();

            for (int i = 0; i < tracksAndCollections.Count; i++)
            {
                ITunesStoreTrack theCollection = null;
                try
                {
                    theCollection = tracksAndCollections[i] as ITunesStoreTrack;
                }
                catch (Exception) { }
                if (theCollection == null) { continue; }
                if (theCollection.collectionName == null) { continue; }
                if (theCollection.artworkUrl100 == null) { continue; }


                // A blank album name adds nothing for any entry, so the result is empty.
                if (!string.IsNullOrWhiteSpace(vName))
                {
                    FuzzySimilarity vaSimilarity = new FuzzySimilarity();
                    int vapoints = vaSimilarity.ComputeScore(vName, theCollection.collectionName);

                    if (vapoints > 0)
                    {
                        if (!debugResults.ContainsKey(theCollection.artworkUrl100))
                        {
                            debugResults.Add(theCollection.artworkUrl100, vapoints);
                        }
                        else if (debugResults[theCollection.artworkUrl100] < vapoints)
                        {
                            debugResults[theCollection.artworkUrl100] = vapoints;
                        }
                    }
                }
            }


            // see how it all turned out 
            List<KeyValuePair<string, int>> goodResults = new List<KeyValuePair<string, int>>();
            foreach (string k in debugResults.Keys)
            {
                goodResults.Add(new KeyValuePair<string, int>(k, debugResults[k]));
            }

            goodResults.Sort(delegate(KeyValuePair<string, int> first, KeyValuePair<string, int> second)
            {
                return second.Value.CompareTo(first.Value);
            });

            if (myArtWorkFetcher.about_to_destruct) { return vaReturn; }
            if (myArtWorkFetcher.Timeout) { return vaReturn; }

            for (int i = 0; i < goodResults.Count; i++)
            {
                KeyValuePair<string, int> x1 = goodResults[i];
                string kkkk = string.Concat(x1.Key, " ", StringTable.ReadString(5280));

                vaReturn.Add(new KeyValuePair<string, int>(kkkk, goodResults[i].Value ));
            }
            return vaReturn;
        }
        /// <summary>
        /// Searches by cleaned album name, keeps only collection entries, and scores each by how
        /// closely its artist name matches the cleaned artist.
        /// </summary>
        public List<KeyValuePair<string, int>> GetArtworkTech4(Album alb)
        {
            List<KeyValuePair<string, int>> vaReturn = new List<KeyValuePair<string, int>>();

            StringCleaner vaRemover = new StringCleaner();
            string vArtist = vaRemover.TitleReplacement(alb.Artist);
            string vName = vaRemover.TitleReplacement(alb.Name);
            string vComposer = vaRemover.TitleReplacement(alb.Composer);


            if (myArtWorkFetcher.about_to_destruct) { return vaReturn; }
            if (myArtWorkFetcher.Timeout) { return vaReturn; }

            // The album name is the only field placed in this query.
            string vsxml = MakeITunesStoreCall(MakeTheSearchString(vArtist, vName, vComposer));
            if (vsxml == null)
            {
                myArtWorkFetcher.SetStatus(ArtworkStatus.InProgress_Internet_Error_DuringFetch);
                InternetFailed = InternetFailed + 1;
            	return vaReturn;
            }

            if (myArtWorkFetcher.about_to_destruct) { return vaReturn; }
            if (myArtWorkFetcher.Timeout) { return vaReturn; }


            List<ITunesStoreEntity> tracksAndCollections = ParseItunesStoreJSONResponse(vsxml, "collection");
            finishedUrlGetNumber += tracksAndCollections.Count;

            if (myArtWorkFetcher.about_to_destruct) { return vaReturn; }
            if (myArtWorkFetcher.Timeout) { return vaReturn; }


            // enter results into dict 
            Dictionary<string, int> debugResults = new Dictionary<string, int>();

            for (int i = 0; i < tracksAndCollections.Count; i++)
            {
                ITunesStoreCollection theCollection=null;
                try {
                    theCollection = tracksAndCollections[i] as ITunesStoreCollection;
                } catch (Exception) { }
                if (theCollection == null) { continue; }
                if (theCollection.artistName == null) { continue; }
                if (theCollection.artworkUrl100 == null) { continue; }

                FuzzySimilarity vaSimilarity = new FuzzySimilarity();
                int vapoints = 0;
                // An entry whose artist is exactly "Various Artists" gets a fixed 80 points
                // without any comparison, so a compilation can still rank against close artist
                // matches.
                if (string.Equals(theCollection.artistName, "Various Artists")) { vapoints = 80; } else {vapoints=vaSimilarity.ComputeScore(vArtist, theCollection.artistName);}

                if (vapoints > 0)
                {
                    if (!debugResults.ContainsKey(theCollection.artworkUrl100))
                    {
                        debugResults.Add(theCollection.artworkUrl100, vapoints);
                    }
                    else if (debugResults[theCollection.artworkUrl100] < vapoints)
                    {
                        debugResults[theCollection.artworkUrl100] = vapoints;
                    }
                }
            }


            // see how it all turned out 
            List<KeyValuePair<string, int>> goodResults = new List<KeyValuePair<string, int>>();
            foreach (string k in debugResults.Keys)
            {
                goodResults.Add(new KeyValuePair<string, int>(k, debugResults[k]));
            }

            goodResults.Sort(delegate(KeyValuePair<string, int> first, KeyValuePair<string, int> second)
            {
                return second.Value.CompareTo(first.Value);
            });

            if (myArtWorkFetcher.about_to_destruct) { return vaReturn; }
            if (myArtWorkFetcher.Timeout) { return vaReturn; }

            for (int i = 0; i < goodResults.Count; i++)
            {
                KeyValuePair<string, int> x1 = goodResults[i];
                string kkkk = string.Concat(x1.Key, " ", StringTable.ReadString(5280));

                vaReturn.Add(new KeyValuePair<string, int>(kkkk, goodResults[i].Value ));
            }
            return vaReturn;
        }
        /// <summary>
        /// Decodes the reply, walks its "results" array, and builds a track or collection object
        /// for each entry whose wrapperType equals the requested filter. Entries of any other type
        /// are dropped, and an entry that throws while being read is skipped. An undecodable reply
        /// or a missing results array gives an empty list.
        /// </summary>
        public static List<ITunesStoreEntity> ParseItunesStoreJSONResponse(string JSONResponse, string FilterByEntityType)
        {
            // filter data in one function

            List<ITunesStoreEntity> vaList = new List<ITunesStoreEntity>();
            bool success = false;
            // The decoder reports failure both through its return value and through success; both
            // are checked before use.
            Hashtable ht = (Hashtable)MyJSON.JsonDecoder(JSONResponse, ref success);

            if (ht == null) { return vaList; }
            if (!success) { return vaList; }

            // A results value that is not an array makes the whole reply count as empty.
            ArrayList jObject = ht["results"] as ArrayList;

            if (jObject == null) { return vaList; }

            for (int i = 0; i < jObject.Count; i++)
            {
                try
                {
                    Hashtable tht = jObject[i] as Hashtable;
                    // string.Concat turns a missing wrapperType into an empty string, which
                    // matches neither filter, so such entries are skipped.
                    string EntityType = string.Concat(tht["wrapperType"]);

                    if (string.Equals(FilterByEntityType, "track"))
                    {
                        if (string.Equals(EntityType, "track"))
                        {
                            // Each field is read by a key from the string table; string.Concat
                            // turns a missing key into an empty string rather than null.
                            vaList.Add(
                                new ITunesStoreTrack(EntityType,
                                    string.Concat(tht[StringTable.ReadString(5375)])
                                ,
                                    string.Concat(tht[StringTable.ReadString(5384)])
                                ,
                                    string.Concat(tht[StringTable.ReadString(5403)])
                                ,
                                    string.Concat(tht[StringTable.ReadString(5432)])
                                ,
                                    string.Concat(tht[StringTable.ReadString(5453)])
                                ,
                                    string.Concat(tht[StringTable.ReadString(5480)])
                                    ));
                            // continue moves to the next entry once one has been added, so the
                            // collection check below is not reached for it.
                            continue;
                        }
                    }
                    if (string.Equals(FilterByEntityType, "collection"))
                    {
                        if (string.Equals(EntityType, "collection"))
                        {
                            vaList.Add(
                                new ITunesStoreCollection(EntityType,
                                    string.Concat(tht[StringTable.ReadString(5513)])
                                ,
                                    string.Concat(tht[StringTable.ReadString(5403)])
                                ,
                                    string.Concat(tht[StringTable.ReadString(5432)])
                                ,
                                    string.Concat(tht[StringTable.ReadString(5453)])
                                ,
                                    string.Concat(tht[StringTable.ReadString(5480)])
                                    ));
                            continue;
                        }
                    }
                }
                catch (Exception)
                {
                    // An array element that is not a hashtable throws on its first lookup and
                    // lands here.
                    continue; // ignore bad eggs
                }
            }

            return vaList;
        }

        /// <summary>
        /// URL-encodes only the album name between a shared prefix and a fixed suffix from the
        /// string table; the artist and composer arguments are ignored.
        /// </summary>
        private string MakeTheSearchString(string vArtist, string vName, string vComposer)
        {
            string combinedWebRequest = "";
            combinedWebRequest = string.Concat(StringTable.ReadString(5542), HttpUtility.UrlEncode(vName));
            combinedWebRequest = string.Concat(combinedWebRequest, StringTable.ReadString(5553));
            return combinedWebRequest;
        }
        /// <summary>
        /// Same shape, but encodes the composer and uses a different suffix.
        /// </summary>
        private string MakeTheSearchStringCALLONE(string vArtist, string vName, string vComposer)
        {
            string combinedWebRequest = "";
            combinedWebRequest = string.Concat(StringTable.ReadString(5542), HttpUtility.UrlEncode(vComposer));
            combinedWebRequest = string.Concat(combinedWebRequest, StringTable.ReadString(5640));
            return combinedWebRequest;
        }
        /// <summary>
        /// Same shape, encoding the album name with its own suffix.
        /// </summary>
        private string MakeTheSearchStringCALLTWO(string vArtist, string vName, string vComposer)
        {
            string combinedWebRequest = "";
            combinedWebRequest = string.Concat(StringTable.ReadString(5542), HttpUtility.UrlEncode(vName));
            combinedWebRequest = string.Concat(combinedWebRequest, StringTable.ReadString(5723));
            return combinedWebRequest;
        }
        /// <summary>
        /// Same shape, encoding the artist with its own suffix.
        /// </summary>
        private string MakeTheSearchStringDebug(string vArtist, string vName, string vComposer)
        {
            string combinedWebRequest = "";
            combinedWebRequest = string.Concat(StringTable.ReadString(5542), HttpUtility.UrlEncode(vArtist));
            combinedWebRequest = string.Concat(combinedWebRequest, StringTable.ReadString(5808));
            return combinedWebRequest;
        }
        /// <summary>
        /// Appends the query to the first base address, and only if that request returns null waits
        /// 200 ms and retries once with the second base address. A reply is accepted only if it
        /// contains a fixed marker string from the string table; otherwise null is returned.
        /// </summary>
        public string MakeITunesStoreCall(string querypart2)
        {
            string urlBase1 = StringTable.ReadString(5897);
            string urlBase2 = StringTable.ReadString(6039);

            string a1 = string.Concat(urlBase1, querypart2);
            string vsret = MakeWebRequest(a1);

            if (vsret == null)
            {
                Global.gThreadSleep(200);

                a1 = string.Concat(urlBase2, querypart2);
                vsret = MakeWebRequest(a1);
                if (vsret == null)
                {
                    return null;
                }
            }

            if ((vsret != null))
            {
                // This check also catches the fixed string MakeWebRequest returns on non-web
                // errors, which passes only if it contains the marker.
                if (vsret.Contains(StringTable.ReadString(6102)))
                {
                    return vsret;
                }
            }
            return null;
        }

        /// <summary>
        /// These fields back the public request, response and reader properties.
        /// </summary>
        HttpWebRequest myHttpWebRequest;
        HttpWebResponse myHttpWebResponse;
        StreamReader myStreamReader;
        /// <summary>
        /// Performs a GET with a fixed user agent and returns the whole body decoded as UTF-8. A
        /// WebException gives null, which lets the caller fall back to the second base address; any
        /// other exception gives a fixed string from the string table.
        /// </summary>
        public string MakeWebRequest(string query)
        {
            try
            {
                string str;
                myHttpWebRequest = (HttpWebRequest)HttpWebRequest.Create(query);

                myHttpWebRequest.UserAgent = StringTable.ReadString(5219);
                myHttpWebRequest.Accept = "*/*";

                // Disables the 100-continue handshake; ReadWriteTimeout limits stream reads to 10
                // s and Timeout limits getting the response to 20 s.
                myHttpWebRequest.ServicePoint.Expect100Continue = false;
                myHttpWebRequest.ReadWriteTimeout = 10000;
                myHttpWebRequest.Timeout = 20000;

                // The using block disposes the response even if reading the body throws.
                using (myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse())
                {
                    Stream vaStream = myHttpWebResponse.GetResponseStream();
                    myStreamReader = new StreamReader(vaStream, Encoding.UTF8);
                    str = myStreamReader.ReadToEnd();

                    myHttpWebResponse.Close();
                    myStreamReader.Close();
                }

                return str;
            }
            catch (WebException)
            {
                // Covers timeouts, DNS failures and error status codes, all of which GetResponse
                // reports as WebException.
                return null;
            }
            catch (Exception)
            {
                return StringTable.ReadString(5226);
            }
        }
    }
}
