using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using AndroidHost;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Start;
using Xunit;

namespace SleepInterventionSystem.Tests.Push
{
    /// <summary>What the push, start-sync and exit tests share: a settled stop, a push's extras, and what the server received.</summary>
    internal static class PushDriver
    {
        private static readonly HttpClient Http = new HttpClient(new HttpClientHandler { UseCookies = false });

        /// <summary>Lets what the start still runs (its sync, the user calls it queued) end before the host stops, so that
        /// none of it writes into the next test's settings; then stops the host.</summary>
        public static void Settle(this Host host)
        {
            host.Pump(TimeSpan.FromSeconds(2));
            host.Stop();
        }

        /// <summary>The JPush extras of a notification that opens <paramref name="type"/> with <paramref name="url"/>.</summary>
        public static string Extras(int id, int type, string title, string url) =>
            Newtonsoft.Json.JsonConvert.SerializeObject(new { id, type, title, url });

        /// <summary>What the server has received (userRecords, errorLogs, reports, pushOpens, popupCalls).</summary>
        public static List<string> Received(BackendServer server, string what)
        {
            var json = Http.GetStringAsync($"{server.Address}/test/received").Result;
            return JsonDocument.Parse(json).RootElement.GetProperty("data").GetProperty(what).EnumerateArray().Select(e => e.GetString()).ToList();
        }

        /// <summary>Pumps until the server has received something of <paramref name="what"/> that matches.</summary>
        public static string WaitReceived(this Host host, BackendServer server, string what, Func<string, bool> match)
        {
            string found = null;
            host.RunUntil(() => (found = Received(server, what).LastOrDefault(match)) != null, AppDriver.Timeout);
            Assert.True(found != null, $"the server received no such {what}: {string.Join(" | ", Received(server, what))}");
            return found;
        }
    }
}
