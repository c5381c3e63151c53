/*
 * Two background workers run network checks off the UI thread. ContactSOLO sends license and usage
 * details to a server and reports through its public fields whether the request failed or the
 * license should be deactivated. ChecktheUpdater reads a version XML file and hands CheckForUpdate
 * a status string saying whether a newer build exists. The caller must set ContactSOLO's public
 * fields before the work starts, and read the result flags only after it finishes.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime;
using System.Security.Cryptography;
using System.Reflection;
using System.ComponentModel;
using System.Net;

using System.Windows.Forms;
using System.Threading;
using System.Security;
using System.IO;
using System.Web;
using System.Net.Mail;
using System.Media;

using iTunesLib;

using Microsoft.Win32;
using System.Diagnostics.CodeAnalysis;
using System.Security.AccessControl;
using System.Security.Principal;

using ProgressODoom;
using System.Xml;
using System.Xml.XPath;
using TelsaNex.OSSkin;

using Singletons;

namespace Neat
{
    public class ContactSOLO : System.ComponentModel.BackgroundWorker
    {
        public ContactSOLO()
        {
        }
        public string _theNumSavedMetadata;
        public string _theNumSavedArtwork;

        public string _ver;
        public string _LicenseID;
        public string _PlaceCalledFrom;

        public bool _isFullVersion;
        public bool _internetSuccess = true;
        public ClientLicense _m_license;
        public bool _toDeactivateOnline;

        /// <summary>
        /// Matches the DoWork handler signature. When _isFullVersion is false it does nothing, so
        /// _internetSuccess keeps its default of true. A failed call sets _internetSuccess to false
        /// and skips the license check. Nothing here resets _toDeactivateOnline to false, so it can
        /// only be switched on.
        /// </summary>
        public void theWork(System.Object sender, DoWorkEventArgs e)
        {
            if (_isFullVersion == false) return;

            // When the caller's place matches this table entry, the request waits 10 seconds
            // before it is sent.
            if (_PlaceCalledFrom == StringTable.ReadString(17393)) {
                System.Threading.Thread.Sleep(10000);
            }

            string result = GoOnline(_LicenseID, _ver, _theNumSavedMetadata, _theNumSavedArtwork, _PlaceCalledFrom);
            if (result == null) {
                _internetSuccess = false;
                return;
            }
            // The license is asked whether it is still activated only after the server replied
            // with the expected marker.
            bool stillActivated = _m_license.IsStillActivated();
            if (stillActivated == false)
                _toDeactivateOnline = true;
        }

        private string GoOnline(string _LicenseID, string _ver, string _theNumSavedMetadata, string _theNumSavedArtwork, string _PlaceCalledFrom)
        {
            // Each parameter is appended as a table prefix followed by its URL-encoded value.
            // Encoding stops spaces or ampersands in values such as the license ID from breaking
            // the query string.
            string url = StringTable.ReadString(18401);
            url = String.Concat(url, StringTable.ReadString(18520), HttpUtility.UrlEncode(_LicenseID));
            url = String.Concat(url, StringTable.ReadString(18541), HttpUtility.UrlEncode(_ver));
            url = String.Concat(url, StringTable.ReadString(18560), HttpUtility.UrlEncode(_theNumSavedMetadata));
            url = String.Concat(url, StringTable.ReadString(18579), HttpUtility.UrlEncode(_theNumSavedArtwork));
            url = String.Concat(url, StringTable.ReadString(18598), HttpUtility.UrlEncode(_PlaceCalledFrom));
            url = String.Concat(url, StringTable.ReadString(18622), HttpUtility.UrlEncode(StringTable.ReadString(18617)));
            // Request type 2 sends the request through the system proxy with the default
            // credentials.
            string sResponse = GetHtmlPageContent(url, 2);
            // A reply without the marker string is treated like no reply at all. A reachable
            // server with an unexpected body therefore also yields null.
            if (sResponse != null) {
                if (sResponse.Contains(StringTable.ReadString(18641)))
                    return sResponse;
            }
            return null;
        }

        /// <summary>
        /// The one-argument overload always uses request type 2.
        /// </summary>
        private string GetHtmlPageContent(string url)
        {
            return GetHtmlPageContent(url, 2);
        }
        private string GetHtmlPageContent(string url, int reqType)
        {
            try {
                HttpWebRequest req;
                // Type 1 connects with no proxy. Any other value uses the system proxy, the
                // default credentials and a custom user agent.
                if (reqType == 1) {
                    req = (HttpWebRequest)WebRequest.Create(url);
                    req.Method = StringTable.ReadString(5219);
                    req.Proxy = null;
                    // Timeout limits the wait for GetResponse to 10 seconds, and ReadWriteTimeout
                    // limits each stream read to 20 seconds.
                    req.Timeout = 10000;
                    req.ReadWriteTimeout = 20000;
                } else {
                    req = (HttpWebRequest)WebRequest.Create(url);
                    req.Method = StringTable.ReadString(5219);
                    req.Proxy = WebRequest.GetSystemWebProxy();
                    req.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    req.Timeout = 10000;
                    req.ReadWriteTimeout = 20000;
                    req.UserAgent = StringTable.ReadString(18668);
                }
                using (HttpWebResponse response = (HttpWebResponse)req.GetResponse()) {
                    Stream receiveStream = response.GetResponseStream();
                    // The body is always decoded as UTF-8, whatever charset the server declares.
                    StreamReader readStream = new StreamReader(receiveStream, Encoding.UTF8);
                    string result = readStream.ReadToEnd();
                    response.Close();
                    readStream.Close();
                    return result;
                }
            } catch (WebException){
                return null;
            } catch (Exception){
                return StringTable.ReadString(5226);
            }
        }
    }

    public class ChecktheUpdater : System.ComponentModel.BackgroundWorker
    {
        public ChecktheUpdater()
        {
        }

        public void theWork(System.Object sender, DoWorkEventArgs e)
        {
            checkForNewVersionOnline(); 
        }
        private void checkForNewVersionOnline()
        {
            // Only one stored result skips the check. Null, empty, the two listed values and
            // anything unrecognised all lead to a fresh read of the version file.
            bool recheck;
            string result = CheckForUpdate.getXXHtmlPageContent();
            if (String.IsNullOrEmpty(result)) {
                recheck = true;
            } else if (result == StringTable.ReadString(17900) || result == StringTable.ReadString(17948)) {
                recheck = true;
            } else if (result == StringTable.ReadString(17915)) {
                recheck = false;
            } else {
                recheck = true;
            }
            if (!recheck)
                return;

            // Reads the remote version file, then passes the outcome to CheckForUpdate.
            DownloadedVersionInfo dvi = ReadVersionFile();
            StoreVersionState(dvi);
        }

        /// <summary>
        /// Reads the version file at CheckForUpdate.xmlFileUrl; the splash's update check uses it too.
        /// </summary>
        public static DownloadedVersionInfo ReadVersionFile()
        {
            // error starts as true and every string as empty. A caller therefore gets non-null
            // strings even when reading or parsing throws, and that exception is swallowed below.
            DownloadedVersionInfo dvi;
            dvi = new DownloadedVersionInfo();
            dvi.error = true;
            dvi.installerUrl = "";
            dvi.homeUrl = "";
            dvi.versionDate = "";
            dvi.description = "";
            dvi.installerfilename = "";

            try{
                XmlReader xmlReader = XmlReader.Create(CheckForUpdate.xmlFileUrl);
                XmlNodeType nType = xmlReader.MoveToContent();
                string elementName = "";
                Version version = default(Version);
                string description = "";
                string homeUrl = "";
                string installerUrl = "";
                string versionDate = "";
                string installerfilename = "";
                // If the root element's name does not match the table entry, the loop is skipped.
                // The result then has error false but latestVersion null, which StoreVersionState
                // ignores.
                if (nType == XmlNodeType.Element) {
                    if (xmlReader.Name == StringTable.ReadString(4537)){
                        while (xmlReader.Read()) {
                            if (xmlReader.NodeType == XmlNodeType.Element) {
                                // elementName remembers the most recently opened element, and each
                                // text node goes to that element. If an element repeats, its last
                                // value wins.
                                elementName = xmlReader.Name;
                            } else if (xmlReader.NodeType == XmlNodeType.Text) {
                                if (xmlReader.HasValue) {
                                    if (elementName == StringTable.ReadString(4552)) {
                                        // A malformed version string makes the Version constructor
                                        // throw. The catch then leaves dvi.error set to true.
                                        version = new Version(xmlReader.Value);
                                    } else if (elementName == StringTable.ReadString(4567)) {
                                        homeUrl = xmlReader.Value;
                                    } else if (elementName == StringTable.ReadString(4574)) {
                                        installerUrl = xmlReader.Value;
                                    } else if (elementName == StringTable.ReadString(4593)) {
                                        versionDate = xmlReader.Value;
                                    } else if (elementName == StringTable.ReadString(4602)) {
                                        description = xmlReader.Value;
                                    } else if (elementName == StringTable.ReadString(4611)) {
                                        installerfilename = xmlReader.Value;
                                    }
                                }
                            }
                        }

                    }
                }
                xmlReader.Close();
                dvi.error = false;
                dvi.latestVersion = version;
                dvi.homeUrl = homeUrl;
                dvi.installerUrl = installerUrl;
                dvi.versionDate = versionDate;
                dvi.description = description;
                dvi.installerfilename = installerfilename;
            }
            catch (System.Exception){
            }
            return dvi;
        }

        private static void StoreVersionState(DownloadedVersionInfo dvi)
        {
            // Nothing is stored when the read failed, when no installer URL was given or when no
            // version was found. The stored state stays as it was, so the next run checks again.
            if (dvi.error || String.IsNullOrEmpty(dvi.installerUrl) || dvi.latestVersion == null) {
                return;
            }

            Version v2 = Assembly.GetExecutingAssembly().GetName().Version;
            if (v2.CompareTo(dvi.latestVersion) >= 0) {
                CheckForUpdate.setXXHtmlPageContent(StringTable.ReadString(17948));
            } else {
                CheckForUpdate.setXXHtmlPageContent(StringTable.ReadString(17915));
            }
        }
    }
}
