using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json;
using AndroidHost;
using CN.Jpush.Android.Api;
using SleepInterventionSystem.Droid;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Models;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Start;
using Xunit;

namespace SleepInterventionSystem.Tests.Push
{
    /// <summary>What the push, start-sync and exit tests share: a user the server knows, a fresh push state (a new
    /// process), the lines the stand-ins write, and what the server received.</summary>
    internal static class PushDriver
    {
        private static readonly Random Random = new Random();
        private static readonly HttpClient Http = new HttpClient(new HttpClientHandler { UseCookies = false });

        /// <summary>Signs a new phone number in on the server as an earlier run did: the user (complete), its uuid and session.</summary>
        public static (UserModel User, string Uuid, string Session) ServerUser(BackendServer server)
        {
            string phone;
            lock (Random) phone = "139" + Random.Next(0, 100000000).ToString("D8");
            Http.GetStringAsync($"{server.Address}/cloud-app-springboot/login/sendVcode?mobilePhone={phone}").Wait();
            var login = Http.GetAsync($"{server.Address}/cloud-app-springboot/login/vcodelogin?mobilePhone={phone}&vcode={server.CodeSentTo(phone)}").Result;
            var uuid = JsonDocument.Parse(login.Content.ReadAsStringAsync().Result).RootElement.GetProperty("data").GetProperty("user").GetProperty("uuid").GetString();
            var session = login.Headers.GetValues("Set-Cookie").Select(c => c.Split(';')[0]).First(c => c.StartsWith("JSESSIONID=")).Substring(11);
            return (AppDriver.CompleteUser(phone), uuid, session);
        }

        /// <summary>Starts the app for a signed-in user on the tabs, in a fresh push state; <paramref name="prepare"/> runs after.</summary>
        public static Host StartSignedIn(BackendServer server, (UserModel User, string Uuid, string Session) signedIn, Action prepare = null, Android.Content.Intent launch = null, string root = null)
        {
            return AppDriver.Start(server, signedIn.User, firstLaunchOfVersion: false, prepare: () =>
            {
                Settings.Instance.UUID = signedIn.Uuid;
                Settings.Instance.JSESSIONID = signedIn.Session;
                FreshPushState();
                prepare?.Invoke();
            }, launch: launch, root: root);
        }

        /// <summary>Lets what the start still runs (its sync, the user calls it queued) end before the host stops, so that
        /// none of it writes into the next test's settings; then stops the host.</summary>
        public static void Settle(this Host host)
        {
            host.Pump(TimeSpan.FromSeconds(2));
            host.Stop();
        }

        /// <summary>The push state of a new process: a new NotificationService (no handlers of earlier runs' view models), the
        /// SDK's tags forgotten, results going to the receiver the manifest names.</summary>
        public static void FreshPushState()
        {
            typeof(SelreLix.Notification.JPush.Droid.NotificationService).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            JPushInterface.Reset();
            JPushInterface.ReceiverType = typeof(MyMessageReceiver);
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

    /// <summary>Keeps the lines written to standard output (toasts, updates, alerts) while passing them on.</summary>
    internal sealed class StandardOutput : TextWriter
    {
        private readonly TextWriter _previous;
        private readonly StringBuilder _text = new StringBuilder();

        public StandardOutput()
        {
            _previous = Console.Out;
            Console.SetOut(this);
        }

        public override Encoding Encoding => Encoding.UTF8;
        public override void Write(char value) { lock (_text) _text.Append(value); _previous.Write(value); }
        public override void Write(string value) { lock (_text) _text.Append(value); _previous.Write(value); }
        public override void WriteLine(string value) { Write(value + Environment.NewLine); }

        public IReadOnlyList<string> Lines { get { lock (_text) return _text.ToString().Split(Environment.NewLine); } }

        protected override void Dispose(bool disposing)
        {
            Console.SetOut(_previous);
            base.Dispose(disposing);
        }
    }
}
