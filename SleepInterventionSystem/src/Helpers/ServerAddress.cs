using System;
using System.Net;
using System.Net.Http;

namespace SleepInterventionSystem.Helpers
{
    /// <summary>
    /// The one setting that points the app's backend, download and audio addresses at another server: the
    /// environment variable SIS_SERVER (e.g. http://127.0.0.1:5080, the stubs/Server replacement). When it is
    /// set, Apply sends every request the code makes to one of its own hosts to the same path on that server:
    /// WebRequest.Create (RestSharp's requests) through prefixes registered for the hosts, HttpClient (the audio,
    /// firmware and APK downloaders) through the default proxy. Unset, the code's own addresses stay.
    /// </summary>
    public static class ServerAddress
    {
        public const string SETTING = "SIS_SERVER";

        /// <summary>
        /// Every host the code names in an address it fetches or shows.
        /// </summary>
        private static readonly string[] Hosts =
        {
            "https://www.ixsatro.example/", "http://www.ixsatro.example/", "https://ixsatro.example/", "http://ixsatro.example/",
            "https://www.sleepcloud.example/", "http://sleepcloud.example/",
            "http://audio.example/", "http://audio-host.example/", "http://audio-server.example/",
            "https://api.weixin.qq.com/", "http://203.0.113.10:8099/",
            "https://reports.example/", "https://www.sleepcare.example/", "https://survey.example/",
            "https://www.survey-portal.example/", "https://www.sleep-docs.example/", "https://app.example/", "http://www.vendor.example/"
        };

        private static string _server;

        /// <summary>
        /// The server in use (without a trailing '/'), or null when the code's own addresses stay.
        /// </summary>
        public static string Server => _server;

        /// <summary>
        /// Reads the setting once more; it may be called again (a later value replaces the earlier one).
        /// </summary>
        public static void Apply()
        {
            var server = Environment.GetEnvironmentVariable(SETTING);
            if (string.IsNullOrEmpty(server))
                return;

            var first = _server == null;
            _server = server.TrimEnd('/');
            // Plain http downloads go to the server as a proxy, which answers them from the path.
            HttpClient.DefaultProxy = new WebProxy(_server) { BypassProxyOnLocal = true };
            if (first)
            {
                foreach (var host in Hosts)
                    WebRequest.RegisterPrefix(host, new Redirect());
            }
        }

        private class Redirect : IWebRequestCreate
        {
            // The path is kept as written, "//cloud-push-service/..." included.
            public WebRequest Create(Uri uri) => WebRequest.CreateHttp(_server + uri.PathAndQuery);
        }
    }
}
