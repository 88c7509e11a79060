/*
 * Runs the test backend as a child dotnet process on a free loopback port and collects its
 * standard output lines so tests can wait on them. The constructor picks the port and calls Start,
 * which launches Server.dll from beside the solution and blocks until the server says it is
 * listening. CodeSentTo reads SMS codes back from the same line list. Output arrives on a reader
 * thread, so _lines is locked and doubles as the monitor WaitForLine sleeps on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

namespace SleepInterventionSystem.Tests.Backend
{
    /// <summary>
    /// Runs stubs/Server (the backend replacement) as its own process on a free 127.0.0.1 port and reads
    /// the SMS codes it writes to standard output.
    /// </summary>
    public sealed class BackendServer : IDisposable
    {
        /// <summary>
        /// Filled by the output handler and read by WaitForLine; every access takes the lock on
        /// this list.
        /// </summary>
        private readonly List<string> _lines = new List<string>();
        private Process _process;

        public int Port { get; }
        public string Address => $"http://127.0.0.1:{Port}";

        public BackendServer()
        {
            // Binding port 0 lets the OS choose a free port; the probe is stopped so the server
            // process can bind the same number.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Start();
        }

        private static string ServerDll()
        {
            // tests/SleepInterventionSystem.Tests/bin/<Configuration>/net10.0/ -> stubs/Server/bin/<Configuration>/net10.0/Server.dll
            var bin = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            // Two levels up from the output folder; for example, bin/Debug/net10.0 gives "Debug",
            // and bin.Name supplies "net10.0" for the server's path.
            var configuration = bin.Parent.Name;
            var root = bin;
            // Walks up until a folder holding the solution file is found.
            while (root != null && !File.Exists(Path.Combine(root.FullName, "SleepInterventionSystem.sln")))
                root = root.Parent;
            return Path.Combine(root.FullName, "stubs", "Server", "bin", configuration, bin.Name, "Server.dll");
        }

        /// <summary>Starts the server; a restart forgets every user and session.</summary>
        public void Start()
        {
            var info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
            info.ArgumentList.Add(ServerDll());
            info.ArgumentList.Add("--urls");
            info.ArgumentList.Add(Address);
            info.ArgumentList.Add("--testCalls");
            info.ArgumentList.Add("true");
            _process = Process.Start(info);
            // Each line is added under the lock, and PulseAll wakes any WaitForLine blocked on the
            // list.
            _process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (_lines) { _lines.Add(e.Data); Monitor.PulseAll(_lines); } };
            // Standard error is read but discarded; it is still drained by BeginErrorReadLine.
            _process.ErrorDataReceived += (s, e) => { };
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
            // Start returns only once the ready line appears; after 30 seconds, or if the process
            // exits, it throws.
            WaitForLine(l => l.StartsWith("Server listening on"), TimeSpan.FromSeconds(30));
        }

        public void Restart()
        {
            Stop();
            // Clearing the list stops a code from before the restart from matching in CodeSentTo.
            lock (_lines) _lines.Clear();
            Start();
        }

        /// <summary>The last code the server sent to <paramref name="phone"/>.</summary>
        public string CodeSentTo(string phone)
        {
            var line = WaitForLine(l => l.StartsWith($"SMS to {phone}:"), TimeSpan.FromSeconds(10));
            // Takes the six digits that end the line; for example, "SMS to X: code 123456" gives
            // "123456".
            return Regex.Match(line, @"(\d{6})$").Groups[1].Value;
        }

        private string WaitForLine(Func<string, bool> match, TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            lock (_lines)
            {
                while (true)
                {
                    // LastOrDefault returns the newest matching line, so a second code to the same
                    // phone wins.
                    var line = _lines.LastOrDefault(match);
                    if (line != null) return line;
                    var left = end - DateTime.UtcNow;
                    // Gives up once the time has run out or the server has exited, and puts every
                    // line read so far in the message.
                    if (left <= TimeSpan.Zero || _process.HasExited)
                        throw new TimeoutException("stubs/Server did not write the expected line; output: " + string.Join(" | ", _lines));
                    // Wait releases the lock until a new line pulses it or the remaining time
                    // passes, then the loop checks again.
                    Monitor.Wait(_lines, left);
                }
            }
        }

        private void Stop()
        {
            // Kills a running process and waits up to ten seconds for it to exit before the handle
            // is released.
            if (_process != null && !_process.HasExited)
            {
                _process.Kill();
                _process.WaitForExit(10000);
            }
            _process?.Dispose();
            _process = null;
        }

        public void Dispose() => Stop();
    }
}
