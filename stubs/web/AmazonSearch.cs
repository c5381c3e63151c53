// Stand-in for the web servers the program calls: the Amazon search result pages and cover images
// (read by ArtWorkSourceAmazon and ArtWorkFetcher). Results come from a local folder of covers
// named "<Artist> - <Album>.jpg" (NEAT_COVERS, default samples/covers): a search lists the covers
// whose names share words with the query, and their images are served at the addresses the page
// gives.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace WebStandIn
{
    internal static class AmazonSearch
    {
        private const string SizeMarker = "._SCLZZZZZZZ_";

        private static string CoversFolder
        {
            get { return Environment.GetEnvironmentVariable("NEAT_COVERS") ?? Path.Combine("samples", "covers"); }
        }

        public static bool Serves(Uri url)
        {
            return url.Host.EndsWith("amazon.co.uk", StringComparison.OrdinalIgnoreCase);
        }

        public static int Answer(Uri url, out string type, out byte[] content)
        {
            if (url.AbsolutePath.StartsWith("/s/"))
            {
                type = "text/html; charset=utf-8";
                content = Encoding.UTF8.GetBytes(SearchPage(url, Keywords(url.Query)));
                return 200;
            }
            // Cover images: the last path segment starts with the cover's id, whatever size suffix follows.
            string id = url.Segments[url.Segments.Length - 1].Split('.')[0];
            string cover = Covers().FirstOrDefault(f => Id(f) == id);
            if (cover == null) return WebStandIn.NotFound(out type, out content);
            type = "image/jpeg";
            content = File.ReadAllBytes(cover);
            return 200;
        }

        /// <summary>
        /// The searched words: the field-keywords value, and of a "field=value" form only the value.
        /// </summary>
        private static string Keywords(string query)
        {
            int at = query.IndexOf("field-keywords=");
            if (at < 0) return "";
            string value = query.Substring(at + "field-keywords=".Length).Split('&')[0];
            return WebUtility.UrlDecode(value.Substring(value.LastIndexOf('=') + 1));
        }

        private static string[] Words(string text)
        {
            return new string(text.ToLowerInvariant().Select(c => char.IsLetterOrDigit(c) ? c : ' ').ToArray())
                .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static IEnumerable<string> Covers()
        {
            return Directory.Exists(CoversFolder) ? Directory.GetFiles(CoversFolder, "*.jpg").OrderBy(f => f) : Enumerable.Empty<string>();
        }

        private static string Id(string cover)
        {
            using (SHA1 sha = SHA1.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Path.GetFileName(cover)));
                return BitConverter.ToString(hash, 0, 8).Replace("-", "").ToLowerInvariant();
            }
        }

        /// <summary>
        /// One result per matching cover, most shared words first. Each result is a name tag (the
        /// cover's words, dash-joined, as the second '/'-part of its path) and, on the next line
        /// and less than 450 characters on, the image tag with the image address and size; a
        /// spacer keeps every result more than 450 characters from the one before.
        /// </summary>
        private static string SearchPage(Uri url, string keywords)
        {
            string[] wanted = Words(keywords);
            var hits = Covers()
                .Select(f => new { File = f, Name = Path.GetFileNameWithoutExtension(f), Shared = Words(Path.GetFileNameWithoutExtension(f)).Intersect(wanted).Count() })
                .Where(h => h.Shared > 0).OrderByDescending(h => h.Shared).ToList();
            StringBuilder page = new StringBuilder();
            page.Append("<html><head><title>Search results: ").Append(WebUtility.HtmlEncode(keywords)).Append("</title></head><body>\n");
            page.Append("<div id=\"resultCount\">").Append(hits.Count).Append(" results for \"").Append(WebUtility.HtmlEncode(keywords)).Append("\"</div>\n");
            foreach (var hit in hits)
            {
                string id = Id(hit.File);
                string slug = string.Join("-", Words(hit.Name));
                if (slug.Length > 200) slug = slug.Substring(0, 200);
                string image = "http://" + url.Authority + "/images/I/" + id + SizeMarker + ".jpg";
                int width, height;
                using (Image img = Image.FromFile(hit.File))
                {
                    width = img.Width;
                    height = img.Height;
                }
                page.Append(' ', 460).Append("\n<div class=\"result\">\n");
                page.Append("<img alt=\"\" src=\"/").Append(slug).Append(SizeMarker).Append("/covers/").Append(id).Append(".jpg\" border=0 />\n");
                page.Append("<a href=\"/dp/").Append(id).Append("\"><img alt=\"").Append(image).Append("\" src=\"").Append(image)
                    .Append("\" width=\"").Append(width).Append("\" height=\"").Append(height).Append("\" border=0 /></a>\n");
                page.Append("<span class=\"title\">").Append(WebUtility.HtmlEncode(hit.Name)).Append("</span>\n</div>\n");
            }
            page.Append("<div id=\"amazon-footer\">Search pages of the web stand-in, built from the local covers folder.</div>\n</body></html>\n");
            return page.ToString();
        }
    }
}
