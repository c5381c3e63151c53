/*
 * Holds a track's tag text (title, artist, album, genre, year, track number and count, modified
 * time) and derives cached, cleaned artist and album strings from it. Setting Artist or Album
 * marks that value's cleaned copy stale and reads it straight back, so CleanTitle runs once per
 * set and later getters return the cached result. CleanTitle passes the raw text by reference,
 * with a fixed list of literal strings, to MPoz.filterString and trims what comes back. Saving and
 * artwork are left to derived classes: Commit and FullPath are abstract, and the artwork methods
 * are virtual defaults that return null or COMStatus.None.
 */
using System;
using System.Diagnostics;
using System.Media;
using System.Web;
using System.Windows.Forms;

namespace Neat
{
    public abstract partial class Song
    {
        #region Detector independent information

        /// <summary>
        /// Raw album text as last given to the Album setter; its cleaned form is kept separately in
        /// m_album_cleaned.
        /// </summary>
        private string m_album;
        /// <summary>
        /// Raw artist text as last given to the Artist setter; its cleaned form is kept in
        /// m_artist_cleaned.
        /// </summary>
        private string m_artist;
        /// <summary>
        /// Cache of CleanTitle applied to the album, valid only while m_bCleanStringsAreDirty is
        /// false.
        /// </summary>
        private string m_album_cleaned;
        /// <summary>
        /// Cache of CleanTitle applied to the artist, valid only while m_bArtistStringIsDirty is
        /// false.
        /// </summary>
        private string m_artist_cleaned;
        /// <summary>
        /// Title, genre and year are plain backing fields with no derived cache; none of them
        /// passes through CleanTitle in this class.
        /// </summary>
        private string m_title;
        private string m_genre;
        private string m_year;
        /// <summary>
        /// Track number and count are kept as text, so no range or numeric check is made on them
        /// here.
        /// </summary>
        private string m_tracknumber;
        private string m_trackcount;
        /// <summary>
        /// Stays at default(DateTime) until something assigns it; neither constructor with
        /// arguments sets it.
        /// </summary>
        private DateTime m_datetrackmodified;

        /// <summary>
        /// Supplied by the derived class; nothing in this class reads it.
        /// </summary>
        public abstract string FullPath { get; }

        /// <summary>
        /// Stands between the artist and the album in ArtistAlbumCleaned.
        /// </summary>
        public const string ARTIST_SEPERATOR = " - ";

        /// <summary>
        /// Starts true, so the first read of the cleaned album runs CleanTitle even if Album was
        /// never set. Despite the plural name it guards only the album cache.
        /// </summary>
        private bool m_bCleanStringsAreDirty = true;
        /// <summary>
        /// Starts true for the same reason and guards only the artist cache, so a new artist never
        /// forces the album to be recleaned.
        /// </summary>
        private bool m_bArtistStringIsDirty = true;

        #endregion

        #region Detector specific information

        /// <summary>
        /// Left to derived classes; this overload gives the caller no status.
        /// </summary>
        public abstract void Commit();
        /// <summary>
        /// Variant that reports its outcome to the caller as a COMStatus through outsettingresult.
        /// </summary>
        public abstract void Commit(out COMStatus outsettingresult);
        #endregion

        #region Proerpties
        /// <summary>
        /// Plain pass-through to m_title with no caching or cleaning.
        /// </summary>
        public string Title
        {
            get
            {
                return m_title;
            }
            set
            {
                m_title = value;
            }
        }

        public string Album
        {
            get
            {
                return m_album;
            }
            set
            {
                //cached string
                m_album = value;
                // The flag is raised first so that the read on the next line recomputes, instead
                // of returning the cache built from the previous album.
                m_bCleanStringsAreDirty = true;
                // Read only for its side effect: CleanTitle runs now and its result is stored, so
                // later AlbumCleaned reads just return the cache. The local itself is never used.
                string test = this.CleanAlbumString;
            }
        }

        public string Artist
        {
            get
            {
                return m_artist;
            }
            set
            {
                //cached string
                m_artist = value;
                // Marked stale before the read below, for the same reason as in the Album setter.
                m_bArtistStringIsDirty = true;
                // Same eager recompute as in the Album setter, but for the artist cache only.
                string test = this.CleanArtistString;
            }
        }

        /// <summary>
        /// The artist the whole album is credited to (the main window's album-artist box).
        /// </summary>
        public string AlbumArtist { get; set; }

        public string Genre
        {
            get
            {
                return m_genre;
            }
            set
            {
                m_genre = value;
            }
        }

        /// <summary>
        /// Stored as given; no format or range is enforced.
        /// </summary>
        public string Year
        {
            get
            {
                return m_year;
            }
            set
            {
                m_year = value;
            }
        }

        public string TrackNumber
        {
            get
            {
                return m_tracknumber;
            }
            set
            {
                m_tracknumber = value;
            }
        }
        public string TrackCount
        {
            get
            {
                return m_trackcount;
            }
            set
            {
                m_trackcount = value;
            }
        }

        /// <summary>
        /// Plain value with no validation; reads before any assignment return default(DateTime).
        /// </summary>
        public DateTime DateTrackModified
        {
            get
            {
                return m_datetrackmodified;
            }
            set
            {
                m_datetrackmodified = value;
            }
        }

        /// <summary>
        /// Goes through the lazy cache, so it returns CleanTitle's result for the most recent Album
        /// value.
        /// </summary>
        public string AlbumCleaned
        {
            get
            {
                return this.CleanAlbumString;
            }
        }

        /// <summary>
        /// Cleaned artist alone, from CleanArtistString; it includes neither the album nor the
        /// separator.
        /// </summary>
        public string ArtistCleaned
        {
            get
            {
                return this.CleanArtistString;
            }
        }

        /// <summary>
        /// Joins the cleaned artist and album with ARTIST_SEPERATOR; for example, artist "A" and
        /// album "B" give "A - B".
        /// </summary>
        public string ArtistAlbumCleaned
        {
            get
            {
                // Reading both caches here fills either one that is still stale before the null
                // check below.
                string artistcleaned = this.CleanArtistString;
                string albumcleaned = this.CleanAlbumString;

                // Null is returned only when both parts are null or empty. If only one is present
                // the separator is still written, so artist "A" with an empty album gives "A - ",
                // and an empty artist with album "B" gives " - B".
                if (string.IsNullOrEmpty(artistcleaned))
                {
                    if (string.IsNullOrEmpty(albumcleaned))
                    {
                        return null;
                    }
                }

                // string.Format writes a null argument as an empty string, which is how the
                // one-sided results above come about.
                return string.Format("{0}{1}{2}", artistcleaned, ARTIST_SEPERATOR, albumcleaned);
            }
        }

        /// <summary>
        /// Lazy cache read: it recomputes only while the dirty flag is set, then clears the flag so
        /// later reads skip CleanTitle until the Album setter marks it stale again.
        /// </summary>
        private string CleanAlbumString
        {
            get
            {
                if (this.m_bCleanStringsAreDirty)
                {
                    // Goes through the public Album getter, so the cache reflects the last value
                    // stored in m_album.
                    this.m_album_cleaned = CleanTitle(this.Album);
                    // The flag is cleared only after the cache is filled; if CleanTitle throws,
                    // the flag stays set and the next read tries again.
                    this.m_bCleanStringsAreDirty = false;
                    return m_album_cleaned;
                }

                return m_album_cleaned;
            }
        }

        /// <summary>
        /// Mirror of CleanAlbumString for the artist, driven by its own flag, so the two caches go
        /// stale independently.
        /// </summary>
        private string CleanArtistString
        {
            get
            {
                if (this.m_bArtistStringIsDirty)
                {
                    this.m_artist_cleaned = CleanTitle(this.Artist);
                    // The flag is cleared after the store for the same retry-on-exception reason
                    // as the album cache.
                    this.m_bArtistStringIsDirty = false;
                    return m_artist_cleaned;
                }

                return m_artist_cleaned;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves every field at its default and both dirty flags true, so the first cleaned read
        /// calls CleanTitle with a null input.
        /// </summary>
        public Song()
        {
        }
        /// <summary>
        /// Assigns through the properties rather than the fields, so setting Artist and Album here
        /// already fills both cleaned caches.
        /// </summary>
        public Song(string title, string artist, string album, string genre)
        {
            this.Title = title;
            // Artist is set before Album, but each setter cleans only its own value, so the order
            // does not change either cached result.
            this.Artist = artist;
            this.Album = album;
            this.Genre = genre;
        }

        /// <summary>
        /// Same as the four-argument form, plus year, track number and track count.
        /// </summary>
        public Song(string title, string artist, string album, string genre, string year, string tracknumber, string trackcount)
        {
            this.Title = title;
            this.Artist = artist;
            this.Album = album;
            this.Genre = genre;
            // Year, track number and track count are stored as given, without checks or
            // conversion.
            this.Year = year;
            this.TrackNumber = tracknumber;
            this.TrackCount = trackcount;
        }
        #endregion

        #region Setting track artwork

        /// <summary>
        /// The base version does nothing. Every out value is assigned, as C# requires before
        /// returning, so a derived class that does not override it reports COMStatus.None twice and
        /// no thumbnail.
        /// </summary>
        public virtual void SetTrackArtwork(string artpath, out COMStatus outsettingresult, out System.Drawing.Image outnewthumb, out COMStatus ITunesSaveToCacheResult)
        {
            outsettingresult = COMStatus.None;
            outnewthumb = null;
            // The third out status also starts as None; the base class writes to no cache.
            ITunesSaveToCacheResult = COMStatus.None;
        }

        /// <summary>
        /// The base artwork getters return null unless a derived class overrides them.
        /// </summary>
        public virtual string GetTrackArtwork()
        {
            return null;
        }

        public virtual string GetOriginalTrackArtwork()
        {
            return null;
        }

        public virtual string GetThumbTrackArtwork()
        {
            return null;
        }

        /// <summary>
        /// The base version returns no image and reports COMStatus.None through its out parameter.
        /// </summary>
        public virtual System.Drawing.Image InitializeGetTrackArtwork(out COMStatus ITunesSaveToCacheResult)
        {
            ITunesSaveToCacheResult = COMStatus.None;
            return null;
        }

        #endregion

        #region Cleaning functions

        /// <summary>
        /// Cleans the input string, returns cleaned string.
        /// </summary>
        private static string CleanTitle(string input)
        {
            #region Strings to remove from titles
            // Each local below holds one literal and is passed, in declaration order, to
            // MPoz.filterString; none is used anywhere else.
            string sCarRadioClean1 = ".r_edit";
            string sCarRadioClean2 = ".r_ready";
            string sShortMixSource1 = "NWA_";
            string sShortMixSource2 = "SAW_";
            string sCopySource1 = "GroovesourceDotNet_";
            string sCopySource2 = "GroovesourceDotNet_Cd_";
            string sSWP1 = "SWP_";
            string sSWP2 = "SWP11_";
            string sCD = ".CDINCluded";
            string sTransform = "CAM_";
            string sCarRadio = ".r_edit";
            string sSamplePhat1 = "PHT_";
            string sSamplePhat2 = "PHT300_";
            string sSampleAll = "JMW_";
            string sPromoJump1 = "JMW_";
            string sPromoJump2 = "JMW_";
            string sPromoNaughty1 = "NAW_";
            string sPromoNaughty2 = "NAW_";
            string sPromoAll = ".pm_";
            string sSoulDiva1 = "SLD_1000_";
            string sSoulDiva2 = "SLD_";
            string sChbrea1 = "Chbrea_";
            string sChbrea2 = "Chbrea_";
            string sAppTrax = "APTX_";
            string sCrom = "CROM_";
            string sToodles = "TOOD_";
            string sNoize = "NOI_V2_";
            string sCalHits1 = "HITZ_";
            string sCalHits2 = "HITA_";
            string sOops = "OOPS_";
            string sBellSilva1 = "BESD_";
            string sBellSilva2 = "BESD_1000_";
            string sXtreme = "XTRM101_";
            string sOutrageous = "OTR_";
            string sBigPicture = "BPICS_";
            string sCobra = "CBRA_";
            string sKaosFx1 = "KFXV_";
            string sKaosFx2 = "KFX2_";
            string sPHTFunk = "PHT_Funk";
            string s64EmceeSource = "64E_";
            string sGroovePetroleum = "GPET_";
            string sDuskTilDawn = "DTLD_v";
            string sTaxiFl = "TXFL_";
            string sNriqueP = "NRP_";
            string sRnMTrax = "RMT_";
            string sCloneDj = "CLN_";
            string sRedAlertProVol1 = "RAP4_";
            string sRedAlertProVol2 = "RAP5_";
            string sRedAlertProVol3 = "RAP6_";
            string sRedAlertProVol4 = "RAP7_";
            string sFunkyTown = "FT_";
            string sWildWax = "WW1D_";
            string sMtvFlavaShortmix = "SMF_";
            string sE2kfree1 = "E2K100_";
            string sE2kfree2 = "E2K101_";
            string sTrueBlueNext = "TBN_";
            string sTorched = "TP-";
            string sLowSwing = "LSR_";
            string sSFS = "SFS_";
            string sDSK = "DSK_";
            string sIndies = "IND_";
            string sHOT = "HOT_";
            string sTBP = "TBP_";
            string sPopprose = "PPRS_";
            string sNWA = "NWA_";
            string sGSK1 = "GSK_";
            string sGSK2 = "GSK1000_";
            string sClone = "CLN_";
            string sPDT = "PDT_";
            string sDeroatd1 = "DRT_";
            string sDeroatd2 = "DRT20_";
            string sKNTED = "NDL_";
            string sShortkutz1 = "SKP_";
            string sShortkutz2 = "SKP20_";
            string sShortkutz3 = "SKP_DS_";
            string sDJRock = "DRP_";
            string sReflectionHitz = "RTH-";
            string sTonite = "TTP_";
            string sTunedEdge = "TNB_";
            string sfltMixedKatz = "FLT_";
            string sCDP = "CDP_";
            string sKNP = "KNP_";
            string sGrooveYard = "GVP_";
            string sGMC = "GMCD_";
            string sSLK1 = "SLK_";
            string sSLK2 = "SLK1000_";
            string sT4H = "T4HP_";
            string sTrax1 = "TM_";
            string sTrax2 = "TM1000_";
            string sInProTunes = "TIP_";
            string sDefected = "DEF_";
            string sDMP = "DMP_";
            string sDCWest1 = "DCW_";
            string sDCWest2 = "DCVINYL_";
            string sRedSoul1 = "RSR_";
            string sRedSoul2 = "RSR_1000_";
            string sRedSoul3 = "RSR_CD_";
            string sSkyfire = "SKYFIRE_";
            string sDNCE = "DNC_";
            string sMidniteSsonClubzProServe = "MCP_";
            string sBrownSugar = "BSP_";
            string sJumping = "SFTVINYL_";
            string sTerminusInc = "TRM_";
            string sAudiotecs = "AUTEC_";
            string sShiznitTubeOne = "SZT_";
            string sAntenna = "ATNA_";
            string sKoolAndTheGang = "KATG_";
            string sPlanetTraxDigital = "PLD_";
            string sVanitee = "VAN_";
            string sPathfinder = "PATH_";
            string sVoomasterSupply = "VSCD_";
            string sBBM = "BBM_";
            string sBBC = "BBC_";
            string sTrackStox = "TSR_";
            string sDiversions = "DIV_";
            string sRemco = "REMCO_";
            string sNonStop = "NTR_";
            string sMohogani = "MNR_";
            string sJCompanyExclusive = "JECX_";
            string sClass2 = "CMC_";
            string sEssentialParty = "ESP_";
            string sWildWax2 = "WWD_";
            string sMadhouse = "MHD_";
            string sPPRose2 = "PHR_";
            string sYardishVar1 = "YHV_";
            string sYardishVar2 = "YVAR_";
            string sStateSide = "SSD_";
            string sWar = "WAR_";
            string sBoobax = "BTR_";
            string sStudioVirgin = "STP_";
            string sRadioRepress = "RRV_";
            string sDatPlate = "DPP_";
            string sTrackNinety = "TNV_";
            string sSynTrax = "SYNX_";
            string sRNDOffice = "RND_";
            string sVital = "VIN_";
            string sJuggaknotz = "JGKN_";
            string sRevere = "RVPVOL_";
            string sKNC = "KNC_";
            string sTeamSine = "TSPD_";
            string sFarmNoise = "FARM_";
            string sTunequest1 = "TQ11_";
            string sTunequest2 = "TQ2_";
            string sTunequest3 = "TQ3_";
            string sTunequest4 = "TQ4_";
            string sTunequest5 = "TQ5_";
            string sTunequest6 = "TQ6_";
            string sTunequest7 = "TQ7_";
            string sBarOne = "baro_";
            string sCircleMked = "CMKD_";
            string sMixxfunk = "HMVK_";
            string sITrax = "MVX_";
            string sMardiGras = "MGVOL_";
            string sLoveboxVolOne = "LBVV_";
            string sPassport = "PDM3D_";
            string sProWax = "TPW_";
            string sShardock = "SWSHP_";
            string sNitroGroove = "NGSC_";
            string sBrickShade = "BSV_";
            string sWhisper = "WHP1_";
            string sBestDance = "BFDO_";
            string sThinkTank = "TTN_";
            string sScratchingClub = "WFVK_";
            string sTimeBomb = "TIMBOM_";
            string sGranky1 = "GB1_";
            string sGranky2 = "GB2_";
            string sGranky3 = "GB3_";
            string sGranky4 = "GB4_";
            string sGenieWay = "GWAY_";
            string sSwitched = "SWD_";
            string sStrictly = "FKT_";
            string sMix1 = "MSTR_";
            string sMix2 = "MTSR_";
            string sMix3 = "MSTR_";
            string sMixSchool = "MSD_";
            string sDimitrysDownUnder = "DDU_";
            string sDaredevilDigital = "DDD_";
            string sMare = "MARE_";
            string sVampyre = "VPTV_";
            string sKurruption = "KPV_";
            string sMixmaster = "MMTV_";
            string sBigButter = "BUTTER_";
            string sMedia = "MEDIA_";
            string sMakeWay = "MWD_";
            string sTipsy = "TIP_";
            string sSfeir = "SEF_";
            // Last literal in the list. Adding an entry takes both a local here and a matching
            // argument in the call below, because the call names every local explicitly.
            string sDropIt = "DRPV_";

            #endregion

            // The ref call below may replace temp with another string; input itself stays as
            // passed.
            string temp = input;

            // Passes the text by reference together with every literal above; whatever string
            // filterString leaves in temp is what gets trimmed and returned.
            MPoz.filterString(ref temp,
                              sCarRadioClean1,
                              sCarRadioClean2,
                              sShortMixSource1,
                              sShortMixSource2,
                              sCopySource1,
                              sCopySource2,
                              sSWP1,
                              sSWP2,
                              sCD,
                              sTransform,
                              sCarRadio,
                              sSamplePhat1,
                              sSamplePhat2,
                              sSampleAll,
                              sPromoJump1,
                              sPromoJump2,
                              sPromoNaughty1,
                              sPromoNaughty2,
                              sPromoAll,
                              sSoulDiva1,
                              sSoulDiva2,
                              sChbrea1,
                              sChbrea2,
                              sAppTrax,
                              sCrom,
                              sToodles,
                              sNoize,
                              sCalHits1,
                              sCalHits2,
                              sOops,
                              sBellSilva1,
                              sBellSilva2,
                              sXtreme,
                              sOutrageous,
                              sBigPicture,
                              sCobra,
                              sKaosFx1,
                              sKaosFx2,
                              sPHTFunk,
                              s64EmceeSource,
                              sGroovePetroleum,
                              sDuskTilDawn,
                              sTaxiFl,
                              sNriqueP,
                              sRnMTrax,
                              sCloneDj,
                              sRedAlertProVol1,
                              sRedAlertProVol2,
                              sRedAlertProVol3,
                              sRedAlertProVol4,
                              sFunkyTown,
                              sWildWax,
                              sMtvFlavaShortmix,
                              sE2kfree1,
                              sE2kfree2,
                              sTrueBlueNext,
                              sTorched,
                              sLowSwing,
                              sSFS,
                              sDSK,
                              sIndies,
                              sHOT,
                              sTBP,
                              sPopprose,
                              sNWA,
                              sGSK1,
                              sGSK2,
                              sClone,
                              sPDT,
                              sDeroatd1,
                              sDeroatd2,
                              sKNTED,
                              sShortkutz1,
                              sShortkutz2,
                              sShortkutz3,
                              sDJRock,
                              sReflectionHitz,
                              sTonite,
                              sTunedEdge,
                              sfltMixedKatz,
                              sCDP,
                              sKNP,
                              sGrooveYard,
                              sGMC,
                              sSLK1,
                              sSLK2,
                              sT4H,
                              sTrax1,
                              sTrax2,
                              sInProTunes,
                              sDefected,
                              sDMP,
                              sDCWest1,
                              sDCWest2,
                              sRedSoul1,
                              sRedSoul2,
                              sRedSoul3,
                              sSkyfire,
                              sDNCE,
                              sMidniteSsonClubzProServe,
                              sBrownSugar,
                              sJumping,
                              sTerminusInc,
                              sAudiotecs,
                              sShiznitTubeOne,
                              sAntenna,
                              sKoolAndTheGang,
                              sPlanetTraxDigital,
                              sVanitee,
                              sPathfinder,
                              sVoomasterSupply,
                              sBBM,
                              sBBC,
                              sTrackStox,
                              sDiversions,
                              sRemco,
                              sNonStop,
                              sMohogani,
                              sJCompanyExclusive,
                              sClass2,
                              sEssentialParty,
                              sWildWax2,
                              sMadhouse,
                              sPPRose2,
                              sYardishVar1,
                              sYardishVar2,
                              sStateSide,
                              sWar,
                              sBoobax,
                              sStudioVirgin,
                              sRadioRepress,
                              sDatPlate,
                              sTrackNinety,
                              sSynTrax,
                              sRNDOffice,
                              sVital,
                              sJuggaknotz,
                              sRevere,
                              sKNC,
                              sTeamSine,
                              sFarmNoise,
                              sTunequest1,
                              sTunequest2,
                              sTunequest3,
                              sTunequest4,
                              sTunequest5,
                              sTunequest6,
                              sTunequest7,
                              sBarOne,
                              sCircleMked,
                              sMixxfunk,
                              sITrax,
                              sMardiGras,
                              sLoveboxVolOne,
                              sPassport,
                              sProWax,
                              sShardock,
                              sNitroGroove,
                              sBrickShade,
                              sWhisper,
                              sBestDance,
                              sThinkTank,
                              sScratchingClub,
                              sTimeBomb,
                              sGranky1,
                              sGranky2,
                              sGranky3,
                              sGranky4,
                              sGenieWay,
                              sSwitched,
                              sStrictly,
                              sMix1,
                              sMix2,
                              sMix3,
                              sMixSchool,
                              sDimitrysDownUnder,
                              sDaredevilDigital,
                              sMare,
                              sVampyre,
                              sKurruption,
                              sMixmaster,
                              sBigButter,
                              sMedia,
                              sMakeWay,
                              sTipsy,
                              sSfeir,
                              sDropIt);

            // Removes leading and trailing white space from filterString's result; for example, "
            // Some Album " becomes "Some Album".
            temp = temp.Trim();
            return temp;
        }
        #endregion

        #region Debug

        /// <summary>
        /// Debug text built from the raw, uncleaned title, artist and album rather than the cached
        /// cleaned values.
        /// </summary>
        public override string ToString()
        {
            // A null part prints as empty text, so Title "T", no artist and Album "B" give "T -  -
            // B".
            return string.Format("{0} - {1} - {2}", Title, Artist, Album);
        }
        #endregion
    }
}
