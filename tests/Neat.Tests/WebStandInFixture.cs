using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;

/// <summary>
/// The web stand-in (stubs/web, WebStandIn.exe beside the tests) for every test that needs it: one
/// server for the whole run on a free port, reached by the program through the proxy setting as in
/// start.sh. It announces what the test writes into <see cref="Updates"/> and lists the covers of
/// samples/covers; it ends with the test run.
/// </summary>
public sealed class WebStandInFixture
{
    static readonly object Gate = new object();
    static Process server;

    /// <summary>The stand-in's NEAT_UPDATES folder (version.txt and an installer).</summary>
    public static readonly string Updates = Path.Combine(Path.GetTempPath(), "neat-tests-updates-" + Path.GetRandomFileName());

    public static int Port { get; private set; }

    public WebStandInFixture()
    {
        lock (Gate)
        {
            if (server == null)
                Start();
        }
    }

    static void Start([CallerFilePath] string source = "")
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Directory.CreateDirectory(Updates);

        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebStandIn.exe");
        ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
        start.EnvironmentVariables["NEAT_WEB_PORT"] = Port.ToString();
        start.EnvironmentVariables["NEAT_UPDATES"] = Updates;
        start.EnvironmentVariables["NEAT_COVERS"] = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "..", "..", "samples", "covers"));
        server = Process.Start(start);
        server.OutputDataReceived += (s, e) => { };
        server.ErrorDataReceived += (s, e) => { };
        server.BeginOutputReadLine();
        server.BeginErrorReadLine();
        // The runner unloads the tests' domain, or ends the process, after the last test.
        EventHandler stop = (s, e) => { try { server.Kill(); } catch (Exception) { } };
        AppDomain.CurrentDomain.DomainUnload += stop;
        AppDomain.CurrentDomain.ProcessExit += stop;

        for (int tries = 0; ; tries++)
        {
            try
            {
                using (new TcpClient("127.0.0.1", Port)) break;
            }
            catch (SocketException)
            {
                if (tries > 100 || server.HasExited) throw new InvalidOperationException("The web stand-in did not start.");
                Thread.Sleep(100);
            }
        }

        // The program asks the system proxy (Mono reads http_proxy); WebRequest.DefaultWebProxy is
        // read once, so it is set too.
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + Port);
        WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
    }
}
