using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AndroidHost;
using SleepInterventionSystem.Controls;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Start;
using SleepInterventionSystem.ViewModels;
using SleepInterventionSystem.Views;
using Xamarin.Forms;
using Xunit;

namespace SleepInterventionSystem.Tests.Programmes
{
    /// <summary>The steps the programme tests share: a user signed in on an earlier run, the way to the manual panel.</summary>
    internal static class ProgrammeSteps
    {
        private static readonly Random Random = new Random();

        /// <summary>A fresh device folder, the app's own code login and profile calls against the server, then the host.</summary>
        public static Host StartSignedIn(BackendServer server, out string root)
        {
            root = Path.Combine(Path.GetTempPath(), "sis-programmes-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("ANDROID_STANDIN_ROOT", root);
            Environment.SetEnvironmentVariable(ServerAddress.SETTING, server.Address);
            Android.Runtime.StandInSystem.DataRoot = root;
            ServerAddress.Apply();
            string phone;
            lock (Random) phone = "137" + Random.Next(0, 100000000).ToString("D8");
            Task.Run(async () =>
            {
                Assert.Equal(WebAPIHelper.SUCCEED, (await WebAPIHelper.SendVCode(phone)).Code);
                var login = await WebAPIHelper.VCodeLogin(phone, server.CodeSentTo(phone), "Android", "13", "Google", "Pixel");
                Assert.True(string.IsNullOrEmpty(login.Message), login.Message);
                var info = await WebAPIHelper.UpdateUserInfo(Settings.Instance.UUID, "测试", Gender.Male, new DateTime(1990, 1, 1), "大城市");
                Assert.True(string.IsNullOrEmpty(info.Message), info.Message);
            }).Wait();
            Settings.Instance.IsFirstLaunchForVersion18 = false;
            var session = Settings.Instance.JSESSIONID;
            var host = new Host();
            Assert.True(host.Start(root, AppDriver.Timeout), "no page came on screen");
            // The app signs in again as it starts (App.OnInitialized, login/login); its new session ends the one above.
            Assert.True(host.RunUntil(() => Settings.Instance.JSESSIONID != session, AppDriver.Timeout), "the app did not sign in at its start");
            return host;
        }

        /// <summary>
        /// The home tile "智能助眠" opens InterventionPage; the programme type is then chosen as a push or a banner
        /// naming it does (Settings.SleepType), and the page shows ManualSleepControl with its four buttons.
        /// </summary>
        public static ManualSleepControl OpenManualPanel(Host host, SleepType type)
        {
            host.WaitFor<HomePage>();
            var home = host.ViewModel<HomePageViewModel>();
            host.Run(home.AutoSleepCommand, "ZNZM", () => host.CurrentPage is InterventionPage);
            var page = (InterventionPage)host.CurrentPage;
            Settings.Instance.SleepType = type;
            var control = page.FindByName<ManualSleepControl>("ManualSleepControl");
            Assert.True(host.RunUntil(() => InterventionPage.SleepControl == control && control.IsVisible, AppDriver.Timeout), "the manual panel is not shown");
            Assert.Equal(4, Buttons(control).Length);
            return control;
        }

        public static AnimationImageButton[] Buttons(ManualSleepControl control) =>
            control.FindByName<StackLayout>("ButtonContainer").Children.OfType<AnimationImageButton>().ToArray();

        /// <summary>Taps the programme button of <paramref name="mode"/> (its command with its parameter).</summary>
        public static void Tap(Host host, ManualSleepControl control, AudioPlanMode mode)
        {
            var button = Buttons(control).Single(b => (AudioPlanMode)b.CommandParameter == mode);
            Assert.True(control.FindByName<StackLayout>("ButtonContainer").IsVisible);
            button.Command.Execute(button.CommandParameter);
            host.Pump(TimeSpan.FromMilliseconds(100));
        }

        /// <summary>The players of the device (the Android stand-in's) that play a file of this run's cache.</summary>
        public static string[] Playing(string root) =>
            Android.Media.MediaPlayer.Live.Where(p => p.IsPlaying && p.DataSource != null && p.DataSource.StartsWith(root))
                .Select(p => Path.GetFileName(p.DataSource)).OrderBy(n => n).ToArray();
    }
}
