using System;
using System.IO;
using System.Threading.Tasks;
using AndroidHost;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Start;
using Xunit;

namespace SleepInterventionSystem.Tests.Pages
{
    /// <summary>
    /// Starts the program for a user who signed in on an earlier run: a fresh device folder, then the app's own
    /// code login and profile calls against the backend replacement (what LoginPage and UpdateUserInfoPage store),
    /// then the host, which opens the tabs.
    /// </summary>
    public static class SignedInStart
    {
        private static readonly Random Random = new Random();

        public static Host Start(BackendServer server)
        {
            var root = Path.Combine(Path.GetTempPath(), "sis-pages-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("ANDROID_STANDIN_ROOT", root);
            Environment.SetEnvironmentVariable(ServerAddress.SETTING, server.Address);
            Android.Runtime.StandInSystem.DataRoot = root;
            ServerAddress.Apply();
            string phone;
            lock (Random) phone = "139" + Random.Next(0, 100000000).ToString("D8");
            Task.Run(async () =>
            {
                Assert.Equal(WebAPIHelper.SUCCEED, (await WebAPIHelper.SendVCode(phone)).Code);
                var login = await WebAPIHelper.VCodeLogin(phone, server.CodeSentTo(phone), "Android", "13", "Google", "Pixel");
                Assert.True(string.IsNullOrEmpty(login.Message), login.Message);
                var info = await WebAPIHelper.UpdateUserInfo(Settings.Instance.UUID, "测试", Gender.Male, new DateTime(1990, 1, 1), "11");
                Assert.True(string.IsNullOrEmpty(info.Message), info.Message);
            }).Wait();
            Settings.Instance.IsFirstLaunchForVersion18 = false;
            var session = Settings.Instance.JSESSIONID;
            var host = new Host();
            Assert.True(host.Start(root, AppDriver.Timeout), "no page came on screen");
            // The app signs in again with the stored UUID at start; the server then drops the earlier session.
            Assert.True(host.RunUntil(() => Settings.Instance.JSESSIONID != session, AppDriver.Timeout), "the start did not sign in");
            return host;
        }

        /// <summary>Waits until a navigation command may run (the view models refuse them for 3 s after each
        /// navigation, as a user's next tap would be), then runs it as AppDriver.Run does.</summary>
        public static void Tap(this Host host, System.Windows.Input.ICommand command, object parameter = null, Func<bool> until = null)
        {
            Assert.True(host.RunUntil(() => command.CanExecute(parameter), TimeSpan.FromSeconds(5)), "the command cannot run now");
            host.Run(command, parameter, until);
        }
    }
}
