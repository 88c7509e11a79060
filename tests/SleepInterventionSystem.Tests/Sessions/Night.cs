using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using AndroidHost;
using SleepInterventionSystem.Controls;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Ble;
using SleepInterventionSystem.Tests.Start;
using SleepInterventionSystem.ViewModels;
using SleepInterventionSystem.Views;
using Xamarin.Forms;
using Xunit;

namespace SleepInterventionSystem.Tests.Sessions
{
    /// <summary>
    /// What a night session needs around the app: an account on the backend replacement with its mattress bound
    /// (made over HTTP, as the binding job leaves it), the simulated mattress sending made readings, the phone's
    /// settings of an earlier run, the InterventionPage opened from the home tile, and the lines the stand-ins
    /// write for toasts and alerts.
    /// </summary>
    internal sealed class Night : IDisposable
    {
        public const int HeartRate = 64, Breathing = 15;

        private readonly BackendServer _server;
        private readonly AppDriver.ServerAccount _account;
        private readonly SimulatedMattress _mattress;

        public string Phone => _account.Phone;
        public string Uuid => _account.Uuid;
        /// <summary>What the stand-ins write for toasts and alerts during the night.</summary>
        public PhoneScreen Screen { get; } = new PhoneScreen();
        public string MattressId { get; }
        /// <summary>The night's own mattress (each test binds its own, as each phone pairs its own mattress).</summary>
        public string Mac { get; }

        /// <summary>Signs a new user up on the server and binds a mattress to it; the mattress sends 5 readings a second.</summary>
        public Night(BackendServer server, bool member)
        {
            _server = server;
            _account = AppDriver.SignUp(server);
            MattressId = "M" + Phone;
            Mac = "C0:" + string.Join(":", Enumerable.Range(0, 5).Select(i => Phone.Substring(1 + 2 * i, 2)));
            Assert.Equal(1, Call($"cloud-app-springboot/mattress/checkAndBindMattress?mattressId={MattressId}&macAddress={Mac}&version=2.0.0").GetProperty("code").GetInt32());
            if (member)
                Assert.Equal(1, Call($"test/grantMembership?uuid={Uuid}&days=30").GetProperty("code").GetInt32());
            // Heart rate and breathing steady, the body moving a little and turning now and then.
            var frames = Enumerable.Range(0, 100).Select(i => SimulatedMattress.Reading(Breathing, HeartRate, i % 50 == 49 ? 900 : 20 + i % 7)).ToArray();
            _mattress = new SimulatedMattress(new Dictionary<string, object>
            {
                ["Name"] = "TV-Mattress", ["MacAddress"] = Mac, ["Version"] = "V2.0.0", ["DeviceId"] = "0102030405060708090A0B0C",
                ["Frames"] = frames, ["IntervalMs"] = 200
            });
        }

        /// <summary>Signs the user in again with an SMS code, as on another phone.</summary>
        public void SignIn()
        {
            Assert.Equal(1, Call($"cloud-app-springboot/login/sendVcode?mobilePhone={Phone}").GetProperty("code").GetInt32());
            Assert.Equal(1, Call($"cloud-app-springboot/login/vcodelogin?mobilePhone={Phone}&vcode={_server.CodeSentTo(Phone)}").GetProperty("code").GetInt32());
        }

        public JsonElement Call(string pathAndQuery) => _account.Client.Call(pathAndQuery);

        /// <summary>The server's record of the mattress: owner, inUseBy, lastMonitor.</summary>
        public JsonElement ServerMattress() => Call($"test/mattress?mattressId={MattressId}").GetProperty("data");

        /// <summary>The reports the user uploaded.</summary>
        public List<JsonElement> ServerReports() => Call($"test/reports?uuid={Uuid}").GetProperty("data").GetProperty("list").EnumerateArray().ToList();

        /// <summary>What an earlier run left on the phone: the signed-in account and its bound mattress.</summary>
        public void StoreSignedInWithMattress(bool bound = true)
        {
            Settings.Instance.UUID = Uuid;
            Settings.Instance.InitializeDeviceSettings();
            var mattress = Settings.Instance.DeviceSettings.First(d => d.DeviceType == DeviceType.Mattress);
            mattress.IsEnabled = true;
            mattress.Update = null;
            mattress.UUID = bound ? MattressId : "";
            mattress.CurrentVersion = mattress.LatestVersion = bound ? "2.0.0" : "";
            if (bound)
                Settings.Instance.UpdateDeviceSettings(mattress, SimulatedMattress.EndPoint(Mac, true));
            else
            {
                mattress.EndPoint = null;
                Settings.Instance.SaveDeviceSettings();
            }
            Settings.Instance.CurrentProject = null;
        }

        /// <summary>Starts the app with the stored account and opens InterventionPage from the home page's smart-sleep tile.</summary>
        public Host StartAndOpenIntervention(bool bound = true, string root = null)
        {
            var host = AppDriver.Start(_server, AppDriver.CompleteUser(Phone), firstLaunchOfVersion: false, prepare: () => StoreSignedInWithMattress(bound), root: root);
            host.WaitFor<HomePage>();
            // App.OnInitialized signs the stored account in (login/login) once the first page is up.
            Assert.True(host.RunUntil(() => !string.IsNullOrEmpty(Settings.Instance.JSESSIONID), AppDriver.Timeout), "the app did not sign in");
            var home = host.ViewModel<HomePageViewModel>();
            host.Run(home.AutoSleepCommand, "ZNZM", () => host.CurrentPage is InterventionPage);
            _page = (InterventionPage)host.CurrentPage;
            // InterventionPages of earlier tests in this process still listen to SleepTypeChanged and take the static
            // SleepControl back; the type set once more (a second tap on the tile) leaves it to this page, the last one.
            Settings.Instance.SleepType = SleepType.Auto;
            host.Pump(TimeSpan.FromMilliseconds(300));
            return host;
        }

        // The page opened last (it stays the session's page under pages pushed over it).
        private static InterventionPage _page;

        public static InterventionPage Page(Host host) => _page;
        public static AutoSleepControl Control(Host host) => Page(host).FindByName<AutoSleepControl>("AutoSleepControl");
        public static Button Button(Host host, string name) => Page(host).FindByName<Button>(name);

        /// <summary>Pumps until the session's control is in the given state.</summary>
        public static void WaitFor(Host host, ProcessStatus status, int seconds = 40)
        {
            Assert.True(host.RunUntil(() => Control(host).Status == status, TimeSpan.FromSeconds(seconds)),
                $"the session did not reach {status}; it is {Control(host).Status}; on screen: {host.Screen}");
        }

        /// <summary>Ends a session still running (a test that failed half-way) and the host.</summary>
        public static void Stop(Host host)
        {
            try
            {
                var control = _page == null ? null : Control(host);
                if (control != null && control.Status == ProcessStatus.IsStarted)
                {
                    _ = control.Stop();
                    host.RunUntil(() => control.Status == ProcessStatus.IsStoped, TimeSpan.FromSeconds(40));
                }
            }
            finally
            {
                // What the session still sends (its last calls) ends before the next test starts.
                host.Pump(TimeSpan.FromSeconds(2));
                _page = null;
                host.Stop();
            }
        }

        public void Dispose()
        {
            Screen.Dispose();
            _mattress.Dispose();
            _account.Client.Dispose();
            Settings.Instance.CurrentProject = null;
        }
    }
}
