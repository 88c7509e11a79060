using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using AndroidHost;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Models;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Start;
using SleepInterventionSystem.ViewModels;
using SleepInterventionSystem.Views;
using Xamarin.Forms;
using Xunit;

namespace SleepInterventionSystem.Tests.Membership
{
    /// <summary>A user of the server signed in on an earlier run, the way to the user page's rows, and the lines the phone shows.</summary>
    internal static class MemberSteps
    {
        private static readonly Random Random = new Random();

        /// <summary>Makes a user on the server (SMS code login) and gives back its uuid and a session of the test's own.</summary>
        public static (string Uuid, string Phone, HttpClient Client) SignUp(BackendServer server)
        {
            string phone;
            lock (Random) phone = "137" + Random.Next(0, 100000000).ToString("D8");
            var client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(server.Address) };
            client.GetAsync("/cloud-app-springboot/login/sendVcode?mobilePhone=" + phone).Result.EnsureSuccessStatusCode();
            var json = client.GetStringAsync($"/cloud-app-springboot/login/vcodelogin?mobilePhone={phone}&vcode={server.CodeSentTo(phone)}").Result;
            var uuid = JsonDocument.Parse(json).RootElement.GetProperty("data").GetProperty("user").GetProperty("uuid").GetString();
            return (uuid, phone, client);
        }

        /// <summary>Calls the server as the test; answers the JSON envelope.</summary>
        public static JsonElement Call(this HttpClient client, string pathAndQuery) =>
            JsonDocument.Parse(client.PostAsync(pathAndQuery, new StringContent("")).Result.Content.ReadAsStringAsync().Result).RootElement;

        /// <summary>Calls the server in the app's session (the start's sign-in ends the sessions made before it).</summary>
        public static JsonElement CallInAppSession(this BackendServer server, string pathAndQuery)
        {
            using var client = new HttpClient { BaseAddress = new Uri(server.Address) };
            client.DefaultRequestHeaders.Add("Cookie", "JSESSIONID=" + Settings.Instance.JSESSIONID);
            return client.Call(pathAndQuery);
        }

        /// <summary>
        /// Starts the program as AppDriver.Start does, with the user and its UUID stored by an earlier run (not the first
        /// launch of the version), so the start signs in again with login/login; waits for the tabs.
        /// </summary>
        public static Host StartSignedIn(BackendServer server, string uuid, string phone)
        {
            var root = Path.Combine(Path.GetTempPath(), "sis-member-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("ANDROID_STANDIN_ROOT", root);
            Environment.SetEnvironmentVariable(ServerAddress.SETTING, server.Address);
            Android.Runtime.StandInSystem.DataRoot = root;
            Settings.Instance.User = AppDriver.CompleteUser(phone);
            Settings.Instance.UUID = uuid;
            Settings.Instance.IsFirstLaunchForVersion18 = false;
            var host = new Host();
            Assert.True(host.Start(root, AppDriver.Timeout), "no page came on screen");
            host.WaitFor<HomePage>();
            Assert.True(host.RunUntil(() => !string.IsNullOrEmpty(Settings.Instance.JSESSIONID), AppDriver.Timeout), "the start did not sign in");
            return host;
        }

        /// <summary>Selects the user tab (我的) and gives its view model.</summary>
        public static UserPageViewModel UserTab(this Host host)
        {
            var tabs = host.Shown<MainPrismTabbedPage>();
            tabs.CurrentPage = tabs.Children.OfType<UserPage>().Single();
            return host.ViewModel<UserPageViewModel>();
        }

        /// <summary>Runs a command once it may run (navigation commands refuse for a moment after the last one).</summary>
        public static void RunWhenAllowed(this Host host, System.Windows.Input.ICommand command, object parameter = null, Func<bool> until = null)
        {
            Assert.True(host.RunUntil(() => command.CanExecute(parameter), AppDriver.Timeout), "the command stays disabled; on screen: " + host.Screen);
            host.Run(command, parameter, until);
        }

        /// <summary>The views under <paramref name="root"/> (itself included) of type T.</summary>
        public static IEnumerable<T> All<T>(this Element root) where T : Element
        {
            if (root is T self) yield return self;
            foreach (var child in ((IElementController)root).LogicalChildren)
                foreach (var found in child.All<T>())
                    yield return found;
        }

        /// <summary>Taps a view through its tap gesture (its command, else its Tapped handlers), as the platform does.</summary>
        public static void Tap(this Host host, View view)
        {
            var tap = view.GestureRecognizers.OfType<TapGestureRecognizer>().First();
            if (tap.Command != null) tap.Command.Execute(tap.CommandParameter);
            else typeof(TapGestureRecognizer).GetMethod("SendTapped", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)
                .Invoke(tap, new object[] { view });
            host.Pump(TimeSpan.FromMilliseconds(200));
        }
    }

    /// <summary>Records the lines the stand-ins write to standard output (toasts, alerts) while it is open.</summary>
    internal sealed class ShownLines : TextWriter
    {
        private readonly TextWriter _original = Console.Out;
        private readonly List<string> _lines = new List<string>();
        private readonly StringBuilder _line = new StringBuilder();

        public ShownLines() { Console.SetOut(this); }

        public override Encoding Encoding => Encoding.UTF8;

        public override void Write(char value)
        {
            _original.Write(value);
            lock (_lines)
            {
                if (value == '\n') { _lines.Add(_line.ToString().TrimEnd('\r')); _line.Clear(); }
                else _line.Append(value);
            }
        }

        public IReadOnlyList<string> Lines { get { lock (_lines) return _lines.ToList(); } }

        public bool Shows(string start) => Lines.Any(l => l.StartsWith(start));

        /// <summary>Pumps until a line starting with <paramref name="start"/> was written.</summary>
        public void WaitFor(Host host, string start)
        {
            Assert.True(host.RunUntil(() => Shows(start), AppDriver.Timeout),
                $"'{start}' was not shown; on screen: {host.Screen}; lines: {string.Join(" | ", Lines.TakeLast(15))}");
        }

        protected override void Dispose(bool disposing)
        {
            Console.SetOut(_original);
            base.Dispose(disposing);
        }
    }
}
