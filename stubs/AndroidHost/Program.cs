// Stands in for Android starting the app from its launcher icon (not Android itself): runs the Host until
// standard input closes, Ctrl-C, the time given with --seconds N, or the app leaves its last activity. A line
// "back" on standard input presses the back button.
using System;
using System.Threading;
using Xamarin.Forms.Platform.Android;

namespace AndroidHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var seconds = Array.IndexOf(args, "--seconds") is int i && i >= 0 && i + 1 < args.Length ? double.Parse(args[i + 1], System.Globalization.CultureInfo.InvariantCulture) : double.PositiveInfinity;
            var end = DateTime.UtcNow.AddSeconds(Math.Min(seconds, 1e9));
            var quit = false;
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit = true; };
            host.Start();
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                    if (line.Trim() == "back")
                        MainThreadQueue.Post(() => host.TopActivity?.PerformBackPressed());
                quit = true;
            }) { IsBackground = true }.Start();
            host.RunUntil(() => quit || host.TopActivity == null || DateTime.UtcNow >= end, TimeSpan.FromSeconds(Math.Min(seconds, 1e9)));
            host.Stop();
            return 0;
        }

        static readonly Host host = new Host();
    }
}
