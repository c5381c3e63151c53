using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using Singletons;

namespace Neat
{
    /// <summary>
    /// The licence stored in the licence folder; without one the program runs as the trial.
    /// Activation and the re-check ask the licence server, whose reply counts only when it holds
    /// the server's OK marker.
    /// </summary>
    public class ClientLicense
    {
        private const string LICENSE_FILE = "License.dat";
        private const string LICENSE_SERVER = "http://www.vendor.example/activate";

        private readonly string licenseKey;
        private int regCode;
        private bool activated;
        private Dictionary<string, string> responseValues = new Dictionary<string, string>();

        public string Email = "";
        public string Company = "";
        public string RegTill = "";
        public string SensorId = "";

        /// <summary>
        /// Purchased track count the user gives as an anti-spam answer; sent with the activation.
        /// </summary>
        public string TrackCountAntispam { get; set; }

        public ClientLicense(string key)
        {
            licenseKey = key;
            TrackCountAntispam = "";
            Load();
        }

        public bool IsValid
        {
            get { return regCode > 0; }
        }

        public bool IsFullVersion
        {
            get
            {
                DateTime till;
                if (!activated) return false;
                return !DateTime.TryParse(RegTill, out till) || till >= DateTime.Today;
            }
        }

        public int RegCode
        {
            get { return regCode; }
        }

        /// <summary>
        /// The registration code of a stored licence that is no longer active (0 when none).
        /// </summary>
        public int DefaultedToDemo
        {
            get { return IsFullVersion ? 0 : regCode; }
        }

        public bool Activate(int regCode, string email)
        {
            string reply = AskServer("activate", regCode, email);
            if (reply == null || !reply.Contains(StringTable.ReadString(18641)))
                return false;

            this.regCode = regCode;
            Email = email;
            Company = Value("company");
            RegTill = Value("regtill");
            SensorId = Value("sensorid");
            activated = true;
            Save();
            return true;
        }

        /// <summary>
        /// False only when the server answers without its OK marker; no answer keeps the licence.
        /// </summary>
        public bool IsStillActivated()
        {
            string reply = AskServer("check", regCode, Email);
            return reply == null || reply.Contains(StringTable.ReadString(18641));
        }

        /// <summary>
        /// Drops the activation (the code stays stored) and returns its registration code.
        /// </summary>
        public int Deactivate()
        {
            activated = false;
            Save();
            return regCode;
        }

        public string GetAllResponseValues()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> kv in responseValues)
                sb.AppendFormat("{0}{1}: {2}", sb.Length == 0 ? "" : "; ", kv.Key, kv.Value);
            return sb.ToString();
        }

        public override string ToString()
        {
            return String.Format(" #{0}", regCode);
        }

        private string Value(string name)
        {
            string v;
            return responseValues.TryGetValue(name, out v) ? v : "";
        }

        /// <summary>
        /// Posts the request to the licence server and keeps the reply's name=value lines (or the
        /// error) as the response values; null when there was no answer.
        /// </summary>
        private string AskServer(string action, int code, string email)
        {
            responseValues.Clear();
            try
            {
                string body = String.Format("action={0}&key={1}&regcode={2}&email={3}&tracks={4}",
                    action, HttpUtility.UrlEncode(licenseKey), code, HttpUtility.UrlEncode(email), HttpUtility.UrlEncode(TrackCountAntispam));
                byte[] data = Encoding.UTF8.GetBytes(body);
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(LICENSE_SERVER);
                req.Method = "POST";
                req.ContentType = Constants.CONTENT_TYPE;
                req.UserAgent = Engine.USERAGENT;
                req.Proxy = WebRequest.GetSystemWebProxy();
                req.Timeout = 10000;
                req.ReadWriteTimeout = 20000;
                req.ContentLength = data.Length;
                using (Stream s = req.GetRequestStream())
                    s.Write(data, 0, data.Length);
                string reply;
                using (HttpWebResponse response = (HttpWebResponse)req.GetResponse())
                using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    reply = sr.ReadToEnd();
                foreach (string line in reply.Split('\n'))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0) responseValues[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
                if (responseValues.Count == 0) responseValues["reply"] = reply.Trim();
                return reply;
            }
            catch (Exception ex)
            {
                responseValues["error"] = ex.Message;
                return null;
            }
        }

        private string StorePath
        {
            get { return Path.Combine(ITunesSong.GetTheLicenseDataPath(), LICENSE_FILE); }
        }

        private void Load()
        {
            try
            {
                if (!File.Exists(StorePath)) return;
                Dictionary<string, string> v = new Dictionary<string, string>();
                foreach (string line in File.ReadAllLines(StorePath))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0) v[line.Substring(0, eq)] = HttpUtility.UrlDecode(line.Substring(eq + 1));
                }
                // A licence stored for another product key is not this program's.
                if (!v.ContainsKey("key") || v["key"] != licenseKey) return;
                int.TryParse(v["regcode"], out regCode);
                activated = v["activated"] == "1";
                Email = v["email"];
                Company = v["company"];
                RegTill = v["regtill"];
                SensorId = v["sensorid"];
                // A stored activation counts only while the licence server confirms it.
                if (activated)
                {
                    string reply = AskServer("check", regCode, Email);
                    activated = reply != null && reply.Contains(StringTable.ReadString(18641));
                }
            }
            catch (Exception)
            {
                regCode = 0;
                activated = false;
            }
        }

        private void Save()
        {
            try
            {
                File.WriteAllLines(StorePath, new string[] {
                    "key=" + HttpUtility.UrlEncode(licenseKey), "regcode=" + regCode, "activated=" + (activated ? "1" : "0"),
                    "email=" + HttpUtility.UrlEncode(Email), "company=" + HttpUtility.UrlEncode(Company),
                    "regtill=" + HttpUtility.UrlEncode(RegTill), "sensorid=" + HttpUtility.UrlEncode(SensorId) });
            }
            catch (Exception)
            {
            }
        }
    }
}
