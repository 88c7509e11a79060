/*
 * Xunit tests for the manual programmes of InterventionPage. A panel button fetches a scheme,
 * downloads its audio, starts the players and drives a countdown circle. At two minutes, a usage
 * record is kept in the phone's SQLite database, and it is posted to the backend when the run
 * stops. The tests confirm stop dialogs in advance through a queue. They compare the local records
 * with those the backend received, fetched through its test endpoint. Failure paths include an
 * expired session, which leads to login, and a blocked download, which leaves the panel idle.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using SleepInterventionSystem.Controls;
using SleepInterventionSystem.DAL;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Tests.Account;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Start;
using SleepInterventionSystem.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace SleepInterventionSystem.Tests.Programmes
{
    /// <summary>
    /// The manual sleep and refresh programmes of InterventionPage (ManualSleepControl): scheme/getSleepScheme, the
    /// download, the players and the countdown, the usage record kept every 2 minutes and sent on stop.
    /// </summary>
    [Collection("App")]
    public sealed class ManualProgrammeTests : IClassFixture<BackendServer>
    {
        /// <summary>
        /// The backend is shared by the class's tests.
        /// </summary>
        private readonly BackendServer _server;

        public ManualProgrammeTests(BackendServer server) { _server = server; }

        [Fact]
        public void SleepProgrammePlaysCountsDownAndSendsItsUsageOnStop()
        {
            var host = AppDriver.StartSignedIn(_server);
            try
            {
                // Opens InterventionPage for `SleepType.Sleep` and returns its manual control.
                var control = ProgrammeSteps.OpenManualPanel(host, SleepType.Sleep);
                host.Tap(ProgrammeSteps.Button(control, AudioPlanMode.YJSM));

                // The scheme of flag 1 downloaded and playing; YJSM takes its length from the manual settings (1 h).
                Assert.True(host.RunUntil(() => control.Status == ProcessStatus.IsStarted, AppDriver.Timeout), "the programme did not start");
                // YJSM takes its duration from the manual settings, 1 h, not from the scheme.
                Assert.Equal(TimeSpan.FromHours(1), control.ProcessController.Duration);
                Assert.Equal("一键睡眠：在舒缓的背景音中放松身心，30分钟后逐渐减弱。", control.ProgramDescription);
                Assert.True(control.FindByName<Grid>("AudioContainer").IsVisible);
                Assert.True(host.RunUntil(() => ProgrammeSteps.Playing().Contains("scheme1_bg.ogg"), AppDriver.Timeout), "the background track does not play");
                Assert.Equal(AudioPlanMode.YJSM, Settings.Instance.AudioPlanMode);
                // A running programme is stored as the current project, and stopping it clears
                // this.
                Assert.NotNull(Settings.Instance.CurrentProject);

                // The countdown moves the circle.
                var circle = control.FindByName<CircleCountdown>("circle");
                // Both the controller position and the circle must move, so the test checks that
                // the clock and the view are linked.
                Assert.True(host.RunUntil(() => control.ProcessController.Position >= TimeSpan.FromSeconds(2) && circle.Progress > 0, AppDriver.Timeout));

                // On to 1:59, as a resumed programme starts (the process controller's own Start); the tick at 2:00 keeps a usage record.
                var started = control.ProcessController.StartTime;
                // Restarting with the same start time and duration and a position of 119 s means
                // the next tick lands on 120 s.
                control.ProcessController.Start(started, control.ProcessController.Duration, TimeSpan.FromSeconds(119));
                // Exactly one record is expected, kept at the 2:00 tick.
                Assert.True(host.RunUntil(() => KeptRecords().Count == 1, AppDriver.Timeout), "no usage record was kept at 2:00");
                var kept = KeptRecords().Single();
                // The tick at 120 s records 120 seconds of use.
                Assert.Equal(120, kept.user_time);
                Assert.Equal((long)AudioPlanMode.YJSM, kept.sleep_type);

                // The stop button, confirmed: players released, buttons back, the record sent and removed here.
                Dialogs.QueuedChoices.Enqueue("确定");
                ((IButtonController)control.FindByName<ImageButton>("btnStop")).SendClicked();
                // The stop dialog's confirmation was queued beforehand, so the click stops the run
                // without a prompt waiting.
                Assert.True(host.RunUntil(() => control.Status == ProcessStatus.IsStoped && ProgrammeSteps.Playing().Length == 0, AppDriver.Timeout), "the programme did not stop");
                Assert.True(control.FindByName<StackLayout>("ButtonContainer").IsVisible);
                Assert.Null(Settings.Instance.CurrentProject);
                // After the upload, the local record is deleted.
                Assert.True(host.RunUntil(() => KeptRecords().Count == 0, AppDriver.Timeout), "the record stays on the phone");
                // The backend's test endpoint lists the records posted under this device's UUID.
                var sent = SentRecords(Settings.Instance.UUID);
                var record = Assert.Single(sent);
                Assert.Equal((long)AudioPlanMode.YJSM, record.GetProperty("sleep_type").GetInt64());
                // The time is at least 120, because the run went on past 2:00 before the stop.
                Assert.True(record.GetProperty("user_time").GetInt64() >= 120);
                // The scheme list names the scheme's voice file as well as the background track.
                Assert.Contains("scheme1_voice.ogg", record.GetProperty("scheme_list").GetString());
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void BackArrowEndsTheRunningProgramme()
        {
            var host = AppDriver.StartSignedIn(_server);
            try
            {
                var control = ProgrammeSteps.OpenManualPanel(host, SleepType.Sleep);
                host.Tap(ProgrammeSteps.Button(control, AudioPlanMode.YJSM));
                // The test waits for audio too, so that the check after leaving has players to
                // release.
                Assert.True(host.RunUntil(() => control.Status == ProcessStatus.IsStarted && ProgrammeSteps.Playing().Length > 0, AppDriver.Timeout), "the programme did not start");

                // The page's own back arrow (top left), not the system back.
                var page = (InterventionPage)host.CurrentPage;
                // `Single` requires exactly one back-arrow image button among the root's children.
                host.Tap(page.FindByName<Grid>("Root").Children.OfType<ImageButton>().Single(b => b.Source is FileImageSource f && f.File == "back.png"));
                host.WaitFor<HomePage>();
                // Leaving the page must stop the run and release every player.
                Assert.True(host.RunUntil(() => control.Status == ProcessStatus.IsStoped && ProgrammeSteps.Playing().Length == 0, AppDriver.Timeout), "the programme plays on after leaving");
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void EachOfTheEightProgrammesPlaysItsOwnScheme()
        {
            var host = AppDriver.StartSignedIn(_server);
            try
            {
                foreach (var type in new[] { SleepType.Sleep, SleepType.Refresh })
                {
                    var control = ProgrammeSteps.OpenManualPanel(host, type);
                    // The modes are copied into a list before tapping, because each tap changes
                    // the panel's state.
                    foreach (var mode in ProgrammeSteps.Buttons(control).Select(b => (AudioPlanMode)b.CommandParameter).ToList())
                    {
                        host.Tap(ProgrammeSteps.Button(control, mode));
                        Assert.True(host.RunUntil(() => control.Status == ProcessStatus.IsStarted, AppDriver.Timeout), $"{mode} did not start");
                        // The file name comes from the mode's number. YJSM gives "scheme1_bg.ogg",
                        // and QLZM gives scheme8.
                        var file = $"scheme{(int)mode}_bg.ogg";
                        Assert.True(host.RunUntil(() => ProgrammeSteps.Playing().Contains(file), AppDriver.Timeout), $"{mode}: {file} does not play");
                        // WSXQ, YJSM and QLZM last as the manual settings say (30 min, 1 h, 1 h); the others as the scheme says (30 min).
                        var expected = mode == AudioPlanMode.YJSM || mode == AudioPlanMode.QLZM ? TimeSpan.FromHours(1) : TimeSpan.FromMinutes(30);
                        Assert.Equal(expected, control.ProcessController.Duration);
                        // Every stop needs a confirmation queued first.
                        Dialogs.QueuedChoices.Enqueue("确定");
                        ((IButtonController)control.FindByName<ImageButton>("btnStop")).SendClicked();
                        Assert.True(host.RunUntil(() => control.Status == ProcessStatus.IsStoped && ProgrammeSteps.Playing().Length == 0, AppDriver.Timeout), $"{mode} did not stop");
                    }
                    // The test returns home before opening the next type's panel.
                    host.Back();
                    host.WaitFor<HomePage>();
                }
                // Runs shorter than 2 minutes leave no usage behind.
                Assert.Empty(KeptRecords());
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void SessionTheServerNoLongerKnowsLeadsToLogin()
        {
            var host = AppDriver.StartSignedIn(_server);
            // Collects the messages shown on the screen.
            using var screen = new PhoneScreen();
            try
            {
                var control = ProgrammeSteps.OpenManualPanel(host, SleepType.Refresh);
                _server.Restart(); // the server forgets its sessions and users

                // The scheme request fails because the restarted server no longer knows the
                // session.
                host.Tap(ProgrammeSteps.Button(control, AudioPlanMode.PLHF));

                // An unknown session signs the user out and opens LoginPage.
                host.WaitFor<LoginPage>();
                Assert.True(host.RunUntil(() => control.Status == ProcessStatus.IsStoped, AppDriver.Timeout));
                // The failure message names the refresh scheme, which the PLHF button requests.
                Assert.Contains(screen.Lines, l => l.Contains("获取疲劳恢复方案失败."));
                Assert.Null(Settings.Instance.User);
                Assert.Null(Settings.Instance.CurrentProject);
                Assert.Empty(ProgrammeSteps.Playing());
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void DownloadThatFailsPlaysNothing()
        {
            var host = AppDriver.StartSignedIn(_server);
            using var screen = new PhoneScreen();
            try
            {
                var control = ProgrammeSteps.OpenManualPanel(host, SleepType.Sleep);
                // The cache is blocked after the panel opens, so only the programme's downloads
                // fail.
                ProgrammeSteps.BlockAudioCache();

                host.Tap(ProgrammeSteps.Button(control, AudioPlanMode.QLZM));

                // The message quotes the voice file QLZM needs, which is scheme8.
                Assert.True(host.RunUntil(() => screen.Lines.Any(l => l.Contains("下载音频文件“scheme8_voice.ogg”失败")), AppDriver.Timeout),
                    "no download failure shown; shown: " + string.Join(" | ", screen.Lines));
                Assert.True(host.RunUntil(() => control.Status == ProcessStatus.IsStoped, AppDriver.Timeout));
                // After the failure the buttons show again, the controller was never started and
                // the page stays open.
                Assert.True(control.FindByName<StackLayout>("ButtonContainer").IsVisible);
                Assert.False(control.ProcessController.IsStarted);
                Assert.Empty(ProgrammeSteps.Playing());
                Assert.Null(Settings.Instance.CurrentProject);
                Assert.IsType<InterventionPage>(host.CurrentPage);
            }
            finally { host.Stop(); }
        }

        /// <summary>The usage records in the phone's SQLite (read off the main thread, whose queue the test pumps).</summary>
        private static System.Collections.Generic.List<AppUserRecord> KeptRecords() =>
            System.Threading.Tasks.Task.Run(() => DbContext.Instance.GetAppUserRecords()).Result;

        /// <summary>
        /// Reads back the usage records the backend received for one UUID. Each list entry is a
        /// JSON string, which is parsed again into an element.
        /// </summary>
        private JsonElement[] SentRecords(string uuid)
        {
            // Blocking on `.Result` is possible here because the call happens off the app's main
            // thread queue.
            using var http = new HttpClient();
            var json = http.GetStringAsync($"{_server.Address}/test/userRecords?uuid={uuid}").Result;
            // Each body is the AppUserRecord the app posted.
            return JsonDocument.Parse(json).RootElement.GetProperty("data").GetProperty("list").EnumerateArray()
                .Select(b => JsonDocument.Parse(b.GetString()).RootElement).ToArray();
        }
    }
}
