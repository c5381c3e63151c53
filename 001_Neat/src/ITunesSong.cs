/*
 * Wraps a track from the iTunes COM library as a Song. The live track is found on demand through
 * its persistent ID or its cached object IDs, and the track's file location is cached once it is
 * read. Artwork is served from a per-song JPEG cache under the common application data folder.
 * InitializeGetTrackArtwork saves the first artwork as an "_original" file plus a small thumbnail,
 * and reuses the thumbnail while its write time matches the song's LastWriteTime. SetTrackArtwork
 * and Commit write changes back through the Track property, then refresh currentmetadata from the
 * track. Many COM and file errors are caught and turned into null, false or a COMStatus value, and
 * a probe of the player's current track tells a general failure apart from a busy application.
 */
using System;
using System.IO;
using System.Windows.Forms;
using iTunesLib;
using System.Drawing.Imaging;
using System.Drawing;

namespace Neat
{
    public partial class ITunesSong : Song
    {
        /// <summary>
        /// Cached COM track. It stays null until the second constructor or the Track getter
        /// resolves it, and a null lookup result is not remembered, so the lookup is retried on the
        /// next access.
        /// </summary>
        public IITTrack theTrack;
        /// <summary>
        /// Side length in pixels of every generated thumbnail. It is shared by all instances, and
        /// thumbnails are always square whatever the artwork's aspect ratio.
        /// </summary>
        public static int thumbsize = 20;

        /// <summary>
        /// Artwork count as far as this object knows. Both the initial -1 and 0 send
        /// InitializeGetTrackArtwork down the branch that deletes cached files and returns null.
        /// </summary>
        public int albumartCount = -1;
        /// <summary>
        /// An empty string means not yet looked up. A failed lookup also stores the empty string,
        /// so FullPath retries it on every access, while a found location is kept for good.
        /// </summary>
        public string theFullPath = "";
        /// <summary>
        /// Sixteen hex digits, high half then low half. It is also the file-name prefix of this
        /// song's two cache files.
        /// </summary>
        public string persistentId;
        /// <summary>
        /// Process-wide path caches, null until first computed. They are shared by all instances
        /// and set without locking.
        /// </summary>
        private static string _strapplicationdatapath = null;
        private static string _licenseapplicationdatapath = null;
        private static string _albumarthpath = null;
        /// <summary>
        /// The two 32-bit halves of the persistent ID, passed to get_ItemByPersistentID when no
        /// object IDs are known yet.
        /// </summary>
        private int persistentIdHigh;
        private int persistentIdLow;
        private int sourceId;
        private int playlistId;
        private int trackId;
        /// <summary>
        /// The initial -1 marks the object IDs as unknown, which makes the Track getter search by
        /// persistent ID instead of calling GetITObjectByID.
        /// </summary>
        private int databaseId = -1;


        /// <summary>
        /// Needs at least 16 hex characters, or Substring throws. For example, "0000000A0000000B"
        /// gives high 10 and low 11, and a half such as "FFFFFFFF" parses to the negative int -1.
        /// The track itself is not looked up here; the Track getter does that later.
        /// </summary>
        public ITunesSong(String title, string artist, string album, string genre, string persistentId, string year, string tracknumber, string trackcount):base(title, artist, album, genre, year, tracknumber, trackcount)
        {
            this.persistentId = persistentId;
            this.persistentIdHigh = Convert.ToInt32(persistentId.Substring(0, 8), 16);
            this.persistentIdLow = Convert.ToInt32(persistentId.Substring(8, 8), 16);
        }

        /// <summary>
        /// Reads the four object IDs first, so databaseId is no longer -1 and later Track lookups
        /// go straight to GetITObjectByID. Formatting with X8 gives two's-complement hex, so a half
        /// of -1 becomes "FFFFFFFF" and round-trips through the first constructor.
        /// </summary>
        public ITunesSong(IITTrack track) : base(track.Name, track.Artist, track.Album, track.Genre)
        {
            track.GetITObjectIDs(out this.sourceId, out this.playlistId, out this.trackId, out this.databaseId);
            this.theTrack = track;
            // The same 16 hex digits the other constructor takes apart.
            this.persistentIdHigh = MainWindow.iTunesApplicationWindow.get_ITObjectPersistentIDHigh(track);
            this.persistentIdLow = MainWindow.iTunesApplicationWindow.get_ITObjectPersistentIDLow(track);
            this.persistentId = this.persistentIdHigh.ToString("X8") + this.persistentIdLow.ToString("X8");
        }

        /// <summary>
        /// Returns the cached track, or resolves it. With unknown object IDs it searches the
        /// library playlist by persistent ID and, on success, records the object IDs for faster
        /// lookups later. With known IDs it fetches by ID, and the "as" cast yields null if the
        /// object is not a track.
        /// </summary>
        public IITTrack Track
        {
            get
            {
                if (this.theTrack == null)
                {
                    if (this.databaseId == -1)
                    {
                        IITTrack tempittrack = null;
                        try
                        {
                            // A lookup that throws is treated the same as one that finds nothing,
                            // leaving tempittrack null.
                            tempittrack = MainWindow.iTunesApplicationWindow.LibraryPlaylist.Tracks.get_ItemByPersistentID(this.persistentIdHigh, this.persistentIdLow);
                        }
                        catch (Exception)
                        {
                        }

                        if (tempittrack != null)
                        {
                            tempittrack.GetITObjectIDs(out this.sourceId, out this.playlistId, out this.trackId, out this.databaseId);
                        }
                        
                        this.theTrack = tempittrack;
                    }
                    else
                    {
                        // This call is not guarded, so a COM failure here reaches the caller.
                        // FullPath wraps its read of Track for this reason, but Commit does not.
                        this.theTrack = MainWindow.iTunesApplicationWindow.GetITObjectByID(this.sourceId,
                        this.playlistId,
                        this.trackId,
                        this.databaseId) as IITTrack;
                    }
                }
                return this.theTrack;
            }
        }

        /// <summary>
        /// Gives the track's file location, or an empty string when the track cannot be resolved or
        /// is not a file or CD track.
        /// </summary>
        public override String FullPath
        {
            get
            {
                if (theFullPath == "")
                {
                    IITFileOrCDTrack filetrack = null;
                    try
                    {
                        // Guards the Track getter, which can throw from GetITObjectByID.
                        filetrack = this.Track as IITFileOrCDTrack;
                    }
                    catch (Exception)
                    {
                    }

                    if (filetrack == null)
                    {
                        this.theFullPath = string.Empty;
                        return this.theFullPath;
                    }
                    this.theFullPath = filetrack.Location;
                    return this.theFullPath;
                }

                return this.theFullPath;
            }
        }

        /// <summary>
        /// Returns a thumbnail Image or null, and leaves ITunesSaveToCacheResult as None unless
        /// SaveToCache runs. With known artwork and a cache file missing, or with a thumbnail whose
        /// write time differs from LastWriteTime, it saves the first artwork and rebuilds the
        /// thumbnail. With both files present and matching times it loads the cached thumbnail.
        /// With no known artwork it deletes both cache files.
        /// </summary>
        public override Image InitializeGetTrackArtwork(out COMStatus ITunesSaveToCacheResult)
        {
            ITunesSaveToCacheResult = COMStatus.None;
            if (!string.IsNullOrEmpty(this.FullPath))
            {
                string original = this.GetAlbumartCacheDirectory() + Path.DirectorySeparatorChar + this.persistentId + "_original.jpg";
                string thumb = this.GetAlbumartCacheDirectory() + Path.DirectorySeparatorChar + this.persistentId + "_thumb.jpg";
                FileInfo tempfileinfooriginal = FileExists(original);
                FileInfo tempfileinfothumb = FileExists(thumb);
                if (this.albumartCount > 0)
                {
                    // Losing either file forces both to be rebuilt, because the thumbnail is
                    // always made from a fresh original.
                    if (tempfileinfooriginal == null || tempfileinfothumb == null)
                    {
                        if (this.SaveToCache(original, out ITunesSaveToCacheResult) != null)
                        {
                            try
                            {
                                // FileShare.ReadWrite and Delete let other code overwrite or
                                // delete the cache file while it is open. The stream is closed
                                // only after ResizeImagev2 has drawn from the decoded image, since
                                // that image reads from the stream.
                                var thestream = File.Open(original, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
                                Image thecolor = Image.FromStream(thestream, false, false);
                                Image newthumb = ResizeImagev2(thecolor, thumbsize, thumbsize, thumb, true);
                                thestream.Close();
                                return newthumb;
                            }
                            catch (Exception)
                            {
                                return null;
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        // Freshness is exact equality. A thumbnail that is older or newer than the
                        // song's LastWriteTime counts as stale and is rebuilt.
                        if (tempfileinfothumb.LastWriteTime == this.LastWriteTime)
                        {
                            try
                            {
                                var thestream = File.Open(thumb, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
                                Image loadedthumb = Image.FromStream(thestream);
                                // Copying into a new Bitmap detaches the result from the stream,
                                // so the stream can be closed and the file replaced later.
                                Image newthumb = new Bitmap(loadedthumb);
                                loadedthumb.Dispose();
                                thestream.Close();
                                return newthumb;
                            }
                            catch (Exception)
                            {
                                try
                                {
                                    // Deleting an unreadable thumbnail makes the next call take
                                    // the rebuild branch, because the thumbnail's FileInfo will
                                    // then be null.
                                    tempfileinfothumb.Delete();
                                }
                                catch (Exception)
                                {

                                }
                                return null;
                            }
                        }
                        else
                        {
                            if (this.SaveToCache(original, out ITunesSaveToCacheResult) != null)
                            {
                                try
                                {
                                    var thestream = File.Open(original, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
                                    Image thecolor = Image.FromStream(thestream, false, false);
                                    Image newthumb = ResizeImagev2(thecolor, thumbsize, thumbsize, thumb, true);
                                    thestream.Close();
                                    return newthumb;
                                }
                                catch (Exception)
                                {
                                    return null;
                                }
                            }
                            else
                            {
                                return null;
                            }
                        }
                    }
                }
                else
                {
                    // Without known artwork, any stale cache files are removed. The result is null
                    // whether or not the deletion succeeds.
                    try
                    {
                        if (tempfileinfooriginal != null)
                        {
                            tempfileinfooriginal.Delete();
                        }
                        if (tempfileinfothumb != null)
                        {
                            tempfileinfothumb.Delete();
                        }
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the cached original's path only when the track has a file location, known
        /// artwork and an existing cache file. It never creates the file.
        /// </summary>
        public override string GetOriginalTrackArtwork()
        {
            if (!string.IsNullOrEmpty(this.FullPath))
            {
                if (this.albumartCount > 0)
                {
                    string original = this.GetAlbumartCacheDirectory() + Path.DirectorySeparatorChar + this.persistentId + "_original.jpg";
                    FileInfo tempfileinfooriginal = FileExists(original);
                    if (tempfileinfooriginal != null)
                    {
                        return original;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same conditions as GetOriginalTrackArtwork, but for the thumbnail file.
        /// </summary>
        public override String GetThumbTrackArtwork()
        {
            if (!string.IsNullOrEmpty(this.FullPath))
            {
                if (this.albumartCount > 0)
                {
                    string thumb = this.GetAlbumartCacheDirectory() + Path.DirectorySeparatorChar + this.persistentId + "_thumb.jpg";
                    FileInfo tempfileinfothumb = FileExists(thumb);
                    if (tempfileinfothumb != null)
                    {
                        return (thumb);
                    }
                }
            }
            return null;
        }

        public override string GetTrackArtwork()
        {
            return null;
        }

        /// <summary>
        /// Writes the track's first artwork to path. The COM artwork collection is 1-based. On
        /// failure it reads CurrentTrack.Kind and discards the value; if that read also throws, the
        /// application is treated as busy, otherwise the failure is general.
        /// </summary>
        private String SaveToCache(String path, out COMStatus result)
        {
            try
            {
                this.Track.Artwork[1].SaveArtworkToFile(path);
                result = COMStatus.Success;
                return path;
            }
            catch (Exception)
            {
                try
                {
                    ITTrackKind idfdmk = MainWindow.iTunesApplicationWindow.CurrentTrack.Kind;
                    result = COMStatus.GeneralException;
                }
                catch (Exception)
                {
                    result = COMStatus.ITunesBusyCOMException;
                }
                return null;
            }
        }

        /// <summary>
        /// Draws the whole source, stretched, into a width by height bitmap using bicubic
        /// interpolation. For example, a 300x200 source drawn at 20x20 loses its aspect ratio. It
        /// optionally saves the bitmap as JPEG and returns null if any step throws.
        /// </summary>
        public static Image ResizeImagev2(Image originalImage,
                                          Int32 width,
                                          Int32 height,
                                          String photolocation,
                                          bool savetofile)
        {
                try
                {
                    Image thumbNailImage = new Bitmap(width, height);
                    Graphics thumbG = Graphics.FromImage(thumbNailImage);
                    thumbG.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    Rectangle targetArea = new Rectangle(0, 0, width, height);
                    thumbG.DrawImage(originalImage, targetArea);
                    if (savetofile)
                    {
                        thumbNailImage.Save(photolocation, ImageFormat.Jpeg);
                    }
                    return thumbNailImage;
                }
                catch (Exception)
                {
                    return null;
                }            
        }

        /// <summary>
        /// Returns the bitmap produced by ResizeImage, or null if any step throws.
        /// </summary>
        public static Image ResizeImagev1(Image im, Int32 w, int h, String photolocation, bool savetofile)
        {
                try
                {
                    Image thumbnail = (Image)im;
                    Bitmap b = ResizeImage((Image)im, w, h);
                    Graphics g = Graphics.FromImage(thumbnail);
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    if (savetofile)
                    {
                        thumbnail.Save(photolocation, ImageFormat.Jpeg);
                    }
                    return b;
                }
                catch (Exception)
                {
                    return null;
                }    
        }

        /// <summary>
        /// Scales both sides by one factor so the aspect ratio is kept, and truncates the results.
        /// A square source counts as landscape. For example, 400x300 into 100x100 is landscape with
        /// destH &gt;= destW, so the factor is 100/400 = 0.25 and the result is 100x75. 200x400
        /// into 50x100 is portrait with destH &gt; destW, giving a factor of 0.25 and a result of
        /// 50x100.
        /// </summary>
        public static Size GenerateImageDimensions(int currW, int currH, int destW, int destH)
        {
            double sca = (double)0;
            string the = "";
            if (currH > currW)
            {
                the = "Portrait";
            }
            else
            {
                the = "Landscape";
            }
            switch (the)
            {
                case "Portrait":
                    if (destH > destW)
                    {
                        sca = ((double)destW / (double)currW);
                    }
                    else
                    {
                        sca = ((double)destH / (double)currH);
                    }
                    break;
                case "Landscape":
                    // Landscape uses >= while portrait uses >, so a square target fits landscape
                    // sources by width and portrait sources by height.
                    if (destH >= destW)
                    {
                        sca = ((double)destW / (double)currW);
                    }
                    else
                    {
                        sca = ((double)destH / (double)currH);
                    }
                    break;

            }
            Size newsize = new Size((int)(currW * sca), (int)(currH * sca));
            return newsize;
        }



        /// <summary>
        /// Returns the common application data folder, computed once and then served from the
        /// static cache.
        /// </summary>
        public static String GetTheAppDataPath()
        {
            if (_strapplicationdatapath == null)
            {
                string strapplicationfolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                _strapplicationdatapath = strapplicationfolder;
                return strapplicationfolder;
            }
            else
            {
                return _strapplicationdatapath;
            }

        }

        /// <summary>
        /// Returns a fixed subfolder of the per-user roaming application data folder, creating it
        /// if it is missing. On failure it returns null and caches nothing, so the next call tries
        /// again.
        /// </summary>
        public static String GetTheLicenseDataPath()
        {
            if(_licenseapplicationdatapath == null)
            {
                string strapplicationfolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                strapplicationfolder = strapplicationfolder + "\\Velrilix\\ProGit";
                try
                {
                    if (!System.IO.Directory.Exists(strapplicationfolder))
                    {
                        DirectoryInfo diryoo = System.IO.Directory.CreateDirectory(strapplicationfolder);
                    }
                    _licenseapplicationdatapath = strapplicationfolder;
                }
                catch (Exception)
                {
                    strapplicationfolder = null;
                }
                return strapplicationfolder;
            }
            else
            {
                return _licenseapplicationdatapath;
            }
        }

        /// <summary>
        /// Returns null when the directory cannot be created; callers then build paths beginning
        /// with the directory separator.
        /// </summary>
        public String GetAlbumartCacheDirectory()
        {
            if (_albumarthpath == null)
            {
                String basepath = ITunesSong.GetTheAppDataPath();
                // The artwork cache sits under the common application data folder, unlike the
                // license path, which is per user.
                basepath = Path.Combine(basepath, "Velrilix", "ProGit", "AlbumArtCache");
                if (System.IO.Directory.Exists(basepath))
                {
                    _albumarthpath = basepath;
                    return basepath;
                }
                else
                {
                    try
                    {
                        // A successful creation is cached. A failed one returns null without
                        // caching, so the next call retries.
                        DirectoryInfo oooo = System.IO.Directory.CreateDirectory(basepath);
                        _albumarthpath = basepath;
                        return basepath;
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }
            else
            {
                return _albumarthpath;
            }

        }

        /// <summary>
        /// Replaces all of the track's artwork with the file at artpath, then rebuilds the
        /// thumbnail through InitializeGetTrackArtwork whatever the outcome. The artwork status
        /// comes back in outsettingresult and the cache status in ITunesSaveToCacheResult.
        /// </summary>
        public override void SetTrackArtwork(String artpath, out COMStatus outsettingresult, out Image outnewthumb, out COMStatus ITunesSaveToCacheResult)
        {
            COMStatus success;
            if (!string.IsNullOrEmpty(this.FullPath))
            {
                if (FileExists(artpath) != null)
                {
                    try
                    {
                        // Each Delete shifts the remaining artworks down, so index 1 is always the
                        // next one to delete. For example, a count of 2 takes two deletions to
                        // reach 0, and adding the new artwork makes it 1. A count of -1 skips
                        // deletion entirely.
                        while (this.albumartCount > 0)
                        {
                            this.Track.Artwork[1].Delete();
                            this.albumartCount--;
                        }
                        IITArtwork addedartwork = this.Track.AddArtworkFromFile(artpath);
                        albumartCount++;
                        success = COMStatus.Success;
                    }
                    catch (Exception)
                    {
                        try
                        {
                            ITTrackKind idfdmk = MainWindow.iTunesApplicationWindow.CurrentTrack.Kind;
                            success = COMStatus.GeneralException;
                        }
                        catch (Exception)
                        {
                            success = COMStatus.ITunesBusyCOMException;
                        }
                        try
                        {
                            // After a failure, partial deletions may leave the local count wrong,
                            // so it is resynced from the track's actual artwork count when that
                            // can be read.
                            int artcountsdfs = this.Track.Artwork.Count;
                            albumartCount = artcountsdfs;
                        }
                        catch (Exception)
                        {

                        }
                    }
                    try
                    {
                        // Refreshes currentmetadata from the track. If that throws, the
                        // one-argument overload is used instead.
                        currentmetadata.GetITSongFromTrack(this, this.Track);
                    }
                    catch (Exception)
                    {
                        currentmetadata.GetITSongFromTrack(this);
                    }
                }
                else
                {
                    // A missing art file leaves the track untouched, but the thumbnail is still
                    // re-evaluated below.
                    success = COMStatus.GeneralException;
                }

                Image newthumb = InitializeGetTrackArtwork(out ITunesSaveToCacheResult);
                outsettingresult = success;
                outnewthumb = newthumb;
            }
            else
            {
                success = COMStatus.GeneralException;
                Image newthumb = InitializeGetTrackArtwork(out ITunesSaveToCacheResult);
                outsettingresult = success;
                outnewthumb = newthumb;
            }

        }

        /// <summary>
        /// Copies any file over the cached original, overwriting it, and returns false on any
        /// failure. The thumbnail file is not touched.
        /// </summary>
        public bool CopyArtToCache(String artpath)
        {
            String original = this.GetAlbumartCacheDirectory() + Path.DirectorySeparatorChar + this.persistentId + "_original.jpg";

            try
            {
                File.Copy(artpath, original, true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Returns a FileInfo only for an existing file. A null or malformed path makes the
        /// FileInfo constructor throw, and that is reported as null too.
        /// </summary>
        public static FileInfo FileExists(String artpath)
        {
            try
            {
                FileInfo nn = new System.IO.FileInfo(artpath);
                if (!nn.Exists)
                {
                    return null;
                }
                else
                {
                    return nn;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public override void Commit()
        {

        }

        /// <summary>
        /// Writes currentmetadata back to the track. An unresolved track and an empty file path are
        /// both reported as busy, and nothing is written. After the write attempt, whether it
        /// succeeded or not, both the track file and TempTimePath get their write time set to
        /// LastWriteTime.
        /// </summary>
        public override void Commit(out COMStatus outsettingresult)
        {
            IITTrack curtrack = Track;
            if (curtrack == null)
            {
                outsettingresult = COMStatus.ITunesBusyCOMException;
                return;
            }
            if (string.IsNullOrEmpty(this.FullPath))
            {
                outsettingresult = COMStatus.ITunesBusyCOMException;
                return;
            }
            try
            {
            
            // Empty fields are skipped, so an edit can never clear a title, artist, album, album
            // artist or genre. Each field is only written when it differs, which avoids a COM
            // write for unchanged values.
            if (!string.IsNullOrEmpty(currentmetadata.Title))
            {
                if (curtrack.Name != currentmetadata.Title)
                {
                    curtrack.Name = currentmetadata.Title;
                }
            }
            if (!string.IsNullOrEmpty(this.currentmetadata.Artist))
            {
                if (curtrack.Artist != currentmetadata.Artist)
                {
                    curtrack.Artist = currentmetadata.Artist;
                }
            }
            if (!string.IsNullOrEmpty(this.currentmetadata.Album))
            {
                    if (curtrack.Album != currentmetadata.Album)
                {
                    curtrack.Album = currentmetadata.Album;
                }
            }
            if (!string.IsNullOrEmpty(this.currentmetadata.AlbumArtist))
            {
                if (curtrack.AlbumArtist != currentmetadata.AlbumArtist)
                {
                    curtrack.AlbumArtist = currentmetadata.AlbumArtist;
                }
            }
            if (!string.IsNullOrEmpty(this.currentmetadata.Genre))
            {
                if (curtrack.Genre != currentmetadata.Genre)
                {
                    curtrack.Genre = currentmetadata.Genre;
                }
            }
            // Numeric fields are skipped when ConvertStringToDigits returns -1. Track number and
            // year allow up to four characters and track count up to three, so "0007" writes 7
            // while "12345" is skipped.
            int n = ITunesSong.ConvertStringToDigits(currentmetadata.Tracknumber, 4);
            int ss = ITunesSong.ConvertStringToDigits(currentmetadata.Trackcount, 3);
            int jj = ITunesSong.ConvertStringToDigits(currentmetadata.Year, 4);
                if (n != -1)
                {
                    if (curtrack.TrackNumber != n)
                    {
                        curtrack.TrackNumber = n;
                    }
                }
                if (ss != -1)
                {
                    if (curtrack.TrackCount != ss)
                    {
                        curtrack.TrackCount = ss;
                    }
                }
                if (jj != -1)
                {
                    if (curtrack.Year != jj)
                    {
                        curtrack.Year = jj;
                    }
                }
                // Rereads the track so currentmetadata holds the values the track actually
                // accepted.
                currentmetadata.GetITSongFromTrack(this, curtrack);
                outsettingresult = COMStatus.Success;
            }
            catch (Exception)
            {
                try
                {
                    // The value read is discarded. The read only tests whether the COM server
                    // still answers, which separates a general failure from a busy application.
                    ITTrackKind idfdmk = MainWindow.iTunesApplicationWindow.CurrentTrack.Kind;
                    outsettingresult = COMStatus.GeneralException;
                }
                catch (Exception)
                {
                    outsettingresult = COMStatus.ITunesBusyCOMException;
                }
            }
            try
            {
                string curloc = this.FullPath;
                string timeloc = this.TempTimePath;
                if (curloc != null && timeloc != null)
                {
                    // An empty FullPath makes the FileInfo constructor throw, and the catch below
                    // absorbs it.
                    FileInfo tempmodcur = new FileInfo(curloc);
                    FileInfo tempmodtime = new FileInfo(timeloc);
                    tempmodcur.LastWriteTime = this.LastWriteTime;
                    tempmodtime.LastWriteTime = this.LastWriteTime;
                }
            }
            catch (Exception) //file access error, can't change modified time
            {

            }
        }

        /// <summary>
        /// Returns -1 for null, empty, too-long or non-numeric text. The length check counts every
        /// character, including a sign or spaces. With the callers' limits of three or four
        /// characters, overflow cannot occur. An input of "-1" is indistinguishable from invalid
        /// text, so Commit skips it.
        /// </summary>
        public static int ConvertStringToDigits(String possibledigits, int maxnumberofdigits)
        {
            if (string.IsNullOrEmpty(possibledigits))
            {
                return -1;
            }
            if (possibledigits.Length > maxnumberofdigits)
            {
                return -1;
            }
            try
            {
                int dig = Convert.ToInt32(possibledigits);
                return dig;
            }
            catch (System.FormatException)
            {
                return -1;
            }
        }
    }
}
