/*
 * Starts a script from the repository's stubs/servers folder as a child process, running .js files
 * with node and everything else with python3, and passes it a free loopback port followed by any
 * extra arguments. The constructor returns only once a TCP connect to that port succeeds. Dispose
 * ends the process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace TalneZo.Tests
{
    /// <summary>Starts a stand-in server of stubs/servers/ on a free loopback port for the length of a test class.</summary>
    public sealed class StandIn : IDisposable
    {
        readonly Process proc;
        public int Port { get; }
        public string Url => "http://127.0.0.1:" + Port;

        public StandIn(string script, params string[] args)
        {
            // The port is chosen before the process starts and passed as the script's first
            // argument, so the script has to listen on exactly this port.
            Port = FreePort();
            var path = Path.Combine(RepoRoot(), "stubs", "servers", script);
            var psi = new ProcessStartInfo(script.EndsWith(".js") ? "node" : "python3",
                "\"" + path + "\" " + Port + " " + string.Join(" ", args))
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            proc = Process.Start(psi);
            // The empty handlers together with BeginOutputReadLine and BeginErrorReadLine keep
            // both redirected streams drained, so a script that writes a lot cannot stall on a
            // full pipe.
            proc.OutputDataReceived += (s, e) => { };
            proc.ErrorDataReceived += (s, e) => { };
            proc.BeginOutputReadLine();
            proc.BeginErrorReadLine();
            // Polls every 100 ms for up to 20 seconds. A successful connect returns from the
            // constructor. If the process has already exited, the loop stops early and falls
            // through to the exception.
            var until = DateTime.Now.AddSeconds(20);
            while (DateTime.Now < until)
            {
                try { using (var c = new TcpClient()) { c.Connect(IPAddress.Loopback, Port); return; } }
                catch (SocketException) { if (proc.HasExited) break; Thread.Sleep(100); }
            }
            throw new InvalidOperationException("stand-in " + script + " did not start");
        }

        public static int FreePort()
        {
            // Binding to port 0 makes the OS assign an unused port, which is read back and then
            // released for the caller.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public static string RepoRoot()
        {
            // Walks up from the test binaries' folder until a folder contains TalneZo.slnx, and
            // yields null if none does.
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "TalneZo.slnx"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        public void Dispose()
        {
            // Killing is best effort; an InvalidOperationException from the check or the kill is
            // ignored.
            try { if (!proc.HasExited) proc.Kill(); } catch (InvalidOperationException) { }
            proc.Dispose();
        }
    }
}
