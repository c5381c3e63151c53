// Stand-in for the web servers the program calls: the vendor's update file and installer (read by
// ChecktheUpdater.ReadVersionFile and FormDownload) and its licence server (ClientLicense), which
// refuses every activation. The update file's element names are the program's own hidden strings,
// read from its StringTable (Neat.exe: NEAT_EXE, default beside this program or the build output).
// What it announces comes from the folder NEAT_UPDATES: "version.txt" (first line the version, the
// rest the description) and the installer, any other file there; without it, the program's own
// version and no installer.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;

namespace WebStandIn
{
    internal static class VendorSite
    {
        private static Assembly program;

        private static Assembly Program
        {
            get
            {
                if (program == null)
                {
                    string beside = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Neat.exe");
                    program = Assembly.LoadFrom(Environment.GetEnvironmentVariable("NEAT_EXE")
                        ?? (File.Exists(beside) ? beside : Path.Combine("001_Neat", "bin", "Debug", "net48", "Neat.exe")));
                }
                return program;
            }
        }

        private static string Hidden(int id)
        {
            return (string)Program.GetType("Singletons.StringTable").GetMethod("ReadString").Invoke(null, new object[] { id });
        }

        private static string UpdatesFolder
        {
            get { return Environment.GetEnvironmentVariable("NEAT_UPDATES"); }
        }

        private static string Installer
        {
            get
            {
                if (UpdatesFolder == null || !Directory.Exists(UpdatesFolder)) return null;
                return Directory.GetFiles(UpdatesFolder).OrderBy(f => f).FirstOrDefault(f => Path.GetFileName(f) != "version.txt");
            }
        }

        public static bool Serves(Uri url)
        {
            return url.Host.EndsWith("vendor.example", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The installer under /download/, the update file at every other address of the site.
        /// </summary>
        public static int Answer(Uri url, out string type, out byte[] content)
        {
            if (url.AbsolutePath.StartsWith("/download/"))
            {
                string installer = Installer;
                if (installer == null || Uri.UnescapeDataString(url.Segments.Last()) != Path.GetFileName(installer))
                    return WebStandIn.NotFound(out type, out content);
                type = "application/octet-stream";
                content = File.ReadAllBytes(installer);
                return 200;
            }
            type = "text/xml; charset=utf-8";
            content = VersionFile(url);
            return 200;
        }

        private static byte[] VersionFile(Uri url)
        {
            string versionFile = UpdatesFolder == null ? null : Path.Combine(UpdatesFolder, "version.txt");
            string[] lines = versionFile != null && File.Exists(versionFile) ? File.ReadAllLines(versionFile) : new string[0];
            string version = lines.Length > 0 ? lines[0].Trim() : Program.GetName().Version.ToString();
            DateTime date = File.GetLastWriteTime(lines.Length > 0 ? versionFile : Program.Location);
            string installer = Installer;

            MemoryStream xml = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(xml, new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement(Hidden(4537));
                w.WriteElementString(Hidden(4552), version);
                w.WriteElementString(Hidden(4567), "http://" + url.Authority + "/");
                if (installer != null)
                    w.WriteElementString(Hidden(4574), "http://" + url.Authority + "/download/" + Uri.EscapeDataString(Path.GetFileName(installer)));
                w.WriteElementString(Hidden(4593), date.ToString("yyyy-MM-dd"));
                w.WriteElementString(Hidden(4602), lines.Length > 1 ? string.Join("\n", lines.Skip(1)).Trim() : "Version " + version);
                if (installer != null)
                    w.WriteElementString(Hidden(4611), Path.GetFileName(installer));
                w.WriteEndElement();
            }
            return xml.ToArray();
        }

        /// <summary>
        /// The licence server's answer: name=value lines without the server's OK marker, so the
        /// client counts the activation (or the re-check) as refused.
        /// </summary>
        public static int Refuse(out string type, out byte[] content)
        {
            type = "text/plain; charset=utf-8";
            content = Encoding.UTF8.GetBytes("status=refused\nmessage=The licence server refuses this activation.\n");
            return 200;
        }
    }
}
