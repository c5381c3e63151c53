// Stand-in for the web servers the program calls by a plain address: the Amazon search pages and
// cover images (AmazonSearch), the vendor's update file and installer and its licence server
// (VendorSite). One small HTTP server on 127.0.0.1 (port NEAT_WEB_PORT, default 18080) that the
// program reaches through the system proxy setting (http_proxy=http://127.0.0.1:PORT), so each
// request names its whole address and is routed on host and path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace WebStandIn
{
    public static class WebStandIn
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(Environment.GetEnvironmentVariable("NEAT_WEB_PORT") ?? "18080");
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Web stand-in listening on 127.0.0.1:" + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(Serve, client);
            }
        }

        /// <summary>
        /// Answers one request on its connection, then closes it.
        /// </summary>
        private static void Serve(object state)
        {
            using (TcpClient client = (TcpClient)state)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    string[] request = ReadLine(stream).Split(' ');
                    Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    for (string line = ReadLine(stream); line.Length > 0; line = ReadLine(stream))
                    {
                        int colon = line.IndexOf(':');
                        if (colon > 0) headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                    }
                    string method = request[0];
                    string host;
                    // A proxy request names the whole address; a direct one only the path.
                    Uri url = request[1].StartsWith("/")
                        ? new Uri("http://" + (headers.TryGetValue("Host", out host) ? host : "localhost") + request[1])
                        : new Uri(request[1]);
                    string length;
                    // The body (a licence request) is read off the connection; no answer depends on it.
                    if (headers.TryGetValue("Content-Length", out length))
                    {
                        if (headers.ContainsKey("Expect")) Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
                        ReadBytes(stream, int.Parse(length));
                    }

                    string type;
                    byte[] content;
                    int status = Route(method, url, out type, out content);
                    string head = "HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\n"
                        + "Content-Type: " + type + "\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n";
                    Write(stream, Encoding.ASCII.GetBytes(head));
                    if (method != "HEAD") Write(stream, content);
                    Console.WriteLine(method + " " + url + " -> " + status);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Request failed: " + ex.Message);
                }
            }
        }

        private static int Route(string method, Uri url, out string type, out byte[] content)
        {
            // Only the licence server (ClientLicense's address on the vendor's site) is posted to;
            // every activation is refused.
            if (method == "POST") return VendorSite.Refuse(out type, out content);
            if (AmazonSearch.Serves(url)) return AmazonSearch.Answer(url, out type, out content);
            if (VendorSite.Serves(url)) return VendorSite.Answer(url, out type, out content);
            return NotFound(out type, out content);
        }

        internal static int NotFound(out string type, out byte[] content)
        {
            type = "text/plain; charset=utf-8";
            content = Encoding.UTF8.GetBytes("Not served by the web stand-in.\n");
            return 404;
        }

        private static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            for (int b = stream.ReadByte(); b != -1 && b != '\n'; b = stream.ReadByte())
            {
                if (b != '\r') line.Append((char)b);
            }
            return line.ToString();
        }

        private static byte[] ReadBytes(Stream stream, int count)
        {
            byte[] data = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(data, read, count - read);
                if (n <= 0) break;
                read += n;
            }
            return data;
        }

        private static void Write(Stream stream, byte[] data)
        {
            stream.Write(data, 0, data.Length);
        }
    }
}
