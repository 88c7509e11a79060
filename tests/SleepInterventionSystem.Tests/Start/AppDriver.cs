using System;
using System.IO;
using System.Linq;
using System.Windows.Input;
using AndroidHost;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Models;
using SleepInterventionSystem.Tests.Backend;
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
            // The push receiver 025's manifest names (the stand-in would otherwise take any receiver class it finds, tests' ones too).
            CN.Jpush.Android.Api.JPushInterface.ReceiverType = typeof(SleepInterventionSystem.Droid.MyMessageReceiver);
            prepare?.Invoke();
            var host = new Host();
            Assert.True(host.Start(root, Timeout, launch), "no page came on screen");
            return host;
        }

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

        /// <summary>Runs a command as a tap would, then pumps until <paramref name="until"/> holds (or for a moment).</summary>
        public static void Run(this Host host, ICommand command, object parameter = null, Func<bool> until = null)
        {
            Assert.True(command.CanExecute(parameter), "the command cannot run now");
            command.Execute(parameter);
            if (until == null) host.Pump(TimeSpan.FromMilliseconds(300));
            else Assert.True(host.RunUntil(until, Timeout), $"nothing came of the command; on screen: {host.Screen}");
        }

        /// <summary>The pages shown (navigation chain, tabs, popups) whose type is T.</summary>
        public static T Shown<T>(this Host host) where T : Page => host.ShownPages.OfType<T>().LastOrDefault();
    }
}
