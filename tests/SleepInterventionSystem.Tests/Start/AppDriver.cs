using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;
using System.Windows.Input;
using AndroidHost;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Models;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Views;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xunit;

namespace SleepInterventionSystem.Tests.Start
{
    /// <summary>
    /// Drives the real program in-process through stubs/AndroidHost: a fresh device folder, the backend
    /// replacement, a user stored by an "earlier run" (or none), then waits for pages and runs commands.
    /// Use it in [Collection("App")] tests and Stop the host at the end (try/finally).
    /// </summary>
    public static class AppDriver
    {
        public static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);
        private static readonly Random Random = new Random();

        /// <summary>Starts the program; <paramref name="user"/> is stored in Settings first (null: a new user).
        /// <paramref name="firstLaunchOfVersion"/> false marks DeviceListPage as seen already; <paramref name="prepare"/> runs
        /// last before the start, on the fresh device folder (to store more of an "earlier run"); <paramref name="launch"/> starts
        /// the app in place of the launcher icon.</summary>
        public static Host Start(BackendServer server, UserModel user = null, bool firstLaunchOfVersion = true, Action prepare = null, Android.Content.Intent launch = null, string root = null)
        {
            // root: the device folder of an earlier start (the same phone again), else a fresh one.
            root ??= Path.Combine(Path.GetTempPath(), "sis-start-" + Guid.NewGuid().ToString("N"));
            // A new process: no settings, push service or database made since the last Stop (under the earlier folder).
            Host.ResetSingletons();
            Environment.SetEnvironmentVariable("ANDROID_STANDIN_ROOT", root);
            Environment.SetEnvironmentVariable(ServerAddress.SETTING, server.Address);
            Android.Runtime.StandInSystem.DataRoot = root;
            Settings.Instance.User = user;
            Settings.Instance.IsFirstLaunchForVersion18 = firstLaunchOfVersion;
            // The push receiver SleepInterventionSystem.Droid's manifest names (the stand-in would otherwise take any receiver class it finds, tests' ones too).
            CN.Jpush.Android.Api.JPushInterface.Reset();
            CN.Jpush.Android.Api.JPushInterface.ReceiverType = typeof(SleepInterventionSystem.Droid.MyMessageReceiver);
            prepare?.Invoke();
            var host = new Host();
            Assert.True(host.Start(root, Timeout, launch), "no page came on screen");
            return host;
        }

        /// <summary>
        /// Starts the program for <paramref name="account"/> (else a new one) as an earlier run left it signed in: the user, its
        /// UUID and session stored, not the first launch of the version; returns once the start has signed in anew (login/login),
        /// which ends the earlier session.
        /// </summary>
        public static Host StartSignedIn(BackendServer server, ServerAccount account = null, Action prepare = null, Android.Content.Intent launch = null, string root = null)
        {
            account ??= SignUp(server);
            var host = Start(server, CompleteUser(account.Phone), firstLaunchOfVersion: false, prepare: () =>
            {
                Settings.Instance.UUID = account.Uuid;
                Settings.Instance.JSESSIONID = account.Session;
                prepare?.Invoke();
            }, launch: launch, root: root);
            Assert.True(host.RunUntil(() => !string.IsNullOrEmpty(Settings.Instance.JSESSIONID) && Settings.Instance.JSESSIONID != account.Session, Timeout),
                "the start did not sign in");
            return host;
        }

        /// <summary>An account on the server: its number, uuid, and the test's own session (Client) from its SMS-code sign-in.</summary>
        public sealed class ServerAccount
        {
            public string Phone, Uuid, Session;
            public HttpClient Client;
        }

        /// <summary>Signs a new number in on the server with an SMS code and completes its profile, as a user's first run does.</summary>
        public static ServerAccount SignUp(BackendServer server)
        {
            var cookies = new CookieContainer();
            var account = new ServerAccount { Phone = NewPhone(), Client = new HttpClient(new HttpClientHandler { CookieContainer = cookies }) { BaseAddress = new Uri(server.Address) } };
            Assert.Equal(1, account.Client.Call("/cloud-app-springboot/login/sendVcode?mobilePhone=" + account.Phone).GetProperty("code").GetInt32());
            var login = account.Client.Call($"/cloud-app-springboot/login/vcodelogin?mobilePhone={account.Phone}&vcode={server.CodeSentTo(account.Phone)}");
            account.Uuid = login.GetProperty("data").GetProperty("user").GetProperty("uuid").GetString();
            account.Session = cookies.GetCookies(account.Client.BaseAddress)["JSESSIONID"].Value;
            Assert.Equal(1, account.Client.Call($"/cloud-app-springboot/login/updateUserInfo?userUuid={account.Uuid}&nickName=测试&userGender=1&userBirth=631152000&userAddress=11").GetProperty("code").GetInt32());
            return account;
        }

        public static string NewPhone() { lock (Random) return "139" + Random.Next(0, 100000000).ToString("D8"); }

        /// <summary>Calls the server (POST); answers the JSON envelope.</summary>
        public static JsonElement Call(this HttpClient client, string pathAndQuery) =>
            JsonDocument.Parse(client.PostAsync(pathAndQuery, new StringContent("")).Result.Content.ReadAsStringAsync().Result).RootElement;

        /// <summary>A user with a phone number and complete basic info.</summary>
        public static UserModel CompleteUser(string phone = "13800000001") => new UserModel
        {
            MobilePhone = phone, NickName = "测试", Gender = Gender.Male, Birth = new DateTime(1990, 1, 1), Address = "北京"
        };

        /// <summary>Pumps until a page of type T is the one on screen, and returns it.</summary>
        public static T WaitFor<T>(this Host host) where T : Page
        {
            Assert.True(host.RunUntil(() => host.CurrentPage is T, Timeout), $"{typeof(T).Name} did not come on screen; on screen: {host.Screen}");
            return (T)host.CurrentPage;
        }

        /// <summary>The view model of the page on screen.</summary>
        public static T ViewModel<T>(this Host host) where T : class
        {
            Assert.True(host.RunUntil(() => host.CurrentPage?.BindingContext is T, Timeout), $"no {typeof(T).Name} on screen; on screen: {host.Screen}");
            return (T)host.CurrentPage.BindingContext;
        }

        /// <summary>Runs a command as a tap would, once it may run (the view models refuse navigation commands for a moment after
        /// the last one, as a user's next tap would be), then pumps until <paramref name="until"/> holds (or for a moment).</summary>
        public static void Run(this Host host, ICommand command, object parameter = null, Func<bool> until = null)
        {
            Assert.True(host.RunUntil(() => command.CanExecute(parameter), Timeout), "the command stays disabled; on screen: " + host.Screen);
            command.Execute(parameter);
            if (until == null) host.Pump(TimeSpan.FromMilliseconds(300));
            else Assert.True(host.RunUntil(until, Timeout), $"nothing came of the command; on screen: {host.Screen}");
        }

        /// <summary>Taps a view as a finger would, once it takes the tap: a button is clicked, another view's tap gestures sent.</summary>
        public static void Tap(this Host host, View view)
        {
            if (view is SfButton sfButton)
            {
                Assert.True(host.RunUntil(() => sfButton.Command == null || sfButton.Command.CanExecute(sfButton.CommandParameter), Timeout),
                    $"the button '{sfButton.Text}' stays disabled; on screen: {host.Screen}");
                sfButton.SendClicked();
            }
            else if (view is IButtonController button)
                button.SendClicked();
            else
            {
                var send = typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                var taps = view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
                Assert.True(host.RunUntil(() => taps.Any(t => t.Command == null || t.Command.CanExecute(t.CommandParameter)), Timeout),
                    $"the tap is refused; on screen: {host.Screen}");
                foreach (var tap in taps)
                    send.Invoke(tap, new object[] { view });
            }
            host.Pump(TimeSpan.FromMilliseconds(200));
        }

        /// <summary>The views under <paramref name="root"/> (itself included) of type T.</summary>
        public static IEnumerable<T> Find<T>(this Element root) where T : Element
        {
            if (root is T self) yield return self;
            foreach (var child in ((IElementController)root).LogicalChildren)
                foreach (var found in child.Find<T>())
                    yield return found;
        }

        /// <summary>Selects the user tab (我的) and gives its view model.</summary>
        public static ViewModels.UserPageViewModel UserTab(this Host host)
        {
            MainPrismTabbedPage tabs = null;
            Assert.True(host.RunUntil(() => (tabs = host.Shown<MainPrismTabbedPage>()) != null, Timeout), "no tabs; on screen: " + host.Screen);
            tabs.CurrentPage = tabs.Children.OfType<UserPage>().Single();
            return host.ViewModel<ViewModels.UserPageViewModel>();
        }

        /// <summary>The pages shown (navigation chain, tabs, popups) whose type is T.</summary>
        public static T Shown<T>(this Host host) where T : Page => host.ShownPages.OfType<T>().LastOrDefault();
    }
}
