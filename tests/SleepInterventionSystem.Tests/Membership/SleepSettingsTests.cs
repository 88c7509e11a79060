/*
 * These tests open the auto-sleep settings, manual-sleep settings and sleep-type pages through the
 * user tab's navigation service. Times are set with the SfPicker by queueing a choice and then
 * tapping the time label. The test then navigates back to the user page, after which the stored
 * settings are read as JSON from the settings plugin, under the names of the Settings properties.
 * The sleep type is set in Settings before the auto-sleep page opens. The tests also cover
 * countdown limits, choosing a sleep type, and the bound mattress that the mattress sleep types
 * require.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Plugin.Settings;
using SelreLix.Core.IO.BLE;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Start;
using SleepInterventionSystem.ViewModels;
using SleepInterventionSystem.Views;
using Syncfusion.SfPicker.XForms;
using Xamarin.Forms;
using Xunit;

namespace SleepInterventionSystem.Tests.Membership
{
    /// <summary>
    /// The sleep-time settings pages and the sleep-type page. No page of the app opens them, so each is opened by
    /// navigation from the user tab; leaving a settings page saves it in Settings.
    /// </summary>
    [Collection("App")]
    public sealed class SleepSettingsTests : IClassFixture<BackendServer>
    {
        private readonly BackendServer _server;

        public SleepSettingsTests(BackendServer server) { _server = server; }

        private static void Open<TPage>(AndroidHost.Host host) where TPage : Page
        {
            // The navigation task is discarded; WaitFor keeps the app running until the page is
            // current.
            _ = host.UserTab().NavigationService.NavigateAsync(typeof(TPage).Name);
            host.WaitFor<TPage>();
        }

        /// <summary>
        /// Reads the raw JSON string the app stored under the key and deserialises it as T.
        /// </summary>
        private static T Stored<T>(string key) => JsonConvert.DeserializeObject<T>(CrossSettings.Current.GetValueOrDefault(key, string.Empty));

        private static void PickTime(AndroidHost.Host host, Label label, string hours, string minutes)
        {
            // The choice is queued before the tap, so the picker that the tap opens takes these
            // hours and minutes as the user's pick.
            SfPicker.QueueChoice(new[] { hours, minutes });
            host.Tap(label);
        }

        [Fact]
        public void AutoSleepAlarmInsteadOfCountdownIsSavedOnLeaving()
        {
            var host = AppDriver.StartSignedIn(_server);
            try
            {
                // Set before the page opens; the countdown test opens the same page with Monitor.
                Settings.Instance.SleepType = SleepType.Auto;
                Open<AutoSleepSettingsPage>(host);
                Assert.Equal("智能助眠设置", host.CurrentPage.Title);
                // The alarm switch is found by the SleepTimeMode it is bound to; its tappable
                // label is the one bound to the same mode.
                var alarm = host.CurrentPage.Find<Switch>().Single(s => ((SleepTimeMode)s.BindingContext).Type == SleepTimeType.Alarm);
                alarm.IsToggled = true;
                PickTime(host, host.CurrentPage.Find<Label>().Single(l => l.BindingContext == alarm.BindingContext && l.GestureRecognizers.Count > 0), "6", "30");

                // Going back is what saves the page, so the stored value is read only after the
                // user page is shown again.
                _ = ((ViewModelBase)host.CurrentPage.BindingContext).NavigationService.GoBackAsync();
                host.WaitFor<UserPage>();
                var stored = Stored<AutoSleepSettings>(nameof(Settings.AutoSleepSettings));
                Assert.True(stored.AlarmTimeMode.IsEnabled);
                // With the alarm turned on, the countdown is stored as disabled.
                Assert.False(stored.CountDownTimeMode.IsEnabled);
                Assert.Equal(new TimeSpan(6, 30, 0), stored.AlarmTimeMode.Time);
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void CountdownOfNothingOrOverTwelveHoursIsRefused()
        {
            using var lines = new PhoneScreen();
            var host = AppDriver.StartSignedIn(_server);
            try
            {
                Settings.Instance.SleepType = SleepType.Monitor;
                Open<AutoSleepSettingsPage>(host);
                var countdown = host.CurrentPage.Find<Label>().Single(l => l.BindingContext is SleepTimeMode { Type: SleepTimeType.Countdown } && l.GestureRecognizers.Count > 0);
                var before = ((SleepTimeMode)countdown.BindingContext).Time;
                // 0:00 is refused as too short and 12:30 as too long; afterwards Time still equals
                // its earlier value, so neither pick was applied.
                PickTime(host, countdown, "0", "0");
                lines.WaitFor(host, "[toast] 倒计时时间过短");
                PickTime(host, countdown, "12", "30");
                lines.WaitFor(host, "[toast] 倒计时时间过长");
                Assert.Equal(before, ((SleepTimeMode)countdown.BindingContext).Time);
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void ManualSleepDurationIsSavedOnLeaving()
        {
            var host = AppDriver.StartSignedIn(_server);
            try
            {
                Settings.Instance.SleepType = SleepType.Sleep;
                Open<ManualSleepSettingsPage>(host);
                Assert.Equal("助眠设置", host.CurrentPage.Title);
                // Tappable labels in page order; index 0 and 2 are the durations named in the
                // trailing comments, and index 1 is left alone.
                var labels = host.CurrentPage.Find<Label>().Where(l => l.GestureRecognizers.Count > 0).ToList();
                PickTime(host, labels[0], "1", "30");   // 夜间睡眠 (YJSM)
                PickTime(host, labels[2], "0", "45");   // 强力助眠 (QLZM)

                _ = ((ViewModelBase)host.CurrentPage.BindingContext).NavigationService.GoBackAsync();
                host.WaitFor<UserPage>();
                var stored = Stored<ManualSleepSettings>(nameof(Settings.ManualSleepSettings));
                Assert.Equal(new TimeSpan(1, 30, 0), stored.YJSMSleepTime);
                Assert.Equal(TimeSpan.FromMinutes(45), stored.QLZMSleepTime);
                // The duration the test never touched is stored as 30 minutes.
                Assert.Equal(TimeSpan.FromMinutes(30), stored.WSXQSleepTime);
            }
            finally { host.Stop(); }
        }

        /// <summary>
        /// Finds the single image whose tap recognizer has the sleep type's int value as a string
        /// parameter; for example, a type with value 3 matches CommandParameter "3".
        /// </summary>
        private static Image SleepTypeImage(AndroidHost.Host host, SleepType type) =>
            host.CurrentPage.Find<Image>().Single(i => (string)i.GestureRecognizers.OfType<TapGestureRecognizer>().Single().CommandParameter == ((int)type).ToString());

        [Fact]
        public void ChoosingASleepTypeSetsItAndGoesBack()
        {
            var host = AppDriver.StartSignedIn(_server);
            try
            {
                Open<ChooseSleepTypePage>(host);
                // Refresh needs no device, so the tap sets the type and goes straight back to the
                // user page.
                host.Tap(SleepTypeImage(host, SleepType.Refresh));
                host.WaitFor<UserPage>();
                Assert.Equal(SleepType.Refresh, Settings.Instance.SleepType);
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void MattressSleepTypesNeedABoundMattress()
        {
            using var lines = new PhoneScreen();
            var host = AppDriver.StartSignedIn(_server);
            try
            {
                Settings.Instance.SleepType = SleepType.Sleep;
                Open<ChooseSleepTypePage>(host);
                // With no bound mattress, Auto and Monitor are each refused with a toast, the page
                // stays open and the type stays Sleep.
                host.Tap(SleepTypeImage(host, SleepType.Auto));
                lines.WaitFor(host, "[toast] 请先添加设备再进行智能助眠");
                host.Tap(SleepTypeImage(host, SleepType.Monitor));
                lines.WaitFor(host, "[toast] 请先添加设备再进行睡眠监测");
                Assert.IsType<ChooseSleepTypePage>(host.CurrentPage);
                Assert.Equal(SleepType.Sleep, Settings.Instance.SleepType);

                // A mattress bound on an earlier run.
                var mattress = Settings.Instance.DeviceSettings.First(d => d.DeviceType == DeviceType.Mattress);
                // Binding an endpoint to the mattress entry is enough for Auto to be accepted on
                // the next tap.
                Settings.Instance.UpdateDeviceSettings(mattress, new BLEEndPoint { Name = "TV-Mattress", MacAddress = "C0:11:22:33:44:55" });
                host.Tap(SleepTypeImage(host, SleepType.Auto));
                host.WaitFor<UserPage>();
                Assert.Equal(SleepType.Auto, Settings.Instance.SleepType);
            }
            finally { host.Stop(); }
        }
    }
}
