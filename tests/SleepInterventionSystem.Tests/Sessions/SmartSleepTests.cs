using System;
using System.IO;
using System.Linq;
using Android.Media;
using SleepInterventionSystem.Controls;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Start;
using SleepInterventionSystem.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace SleepInterventionSystem.Tests.Sessions
{
    /// <summary>
    /// The smart sleep aid ("智能助眠", "开始助眠" on InterventionPage with AutoSleepControl) from the start of the
    /// program, with the backend replacement and the simulated mattress; audio on BRARENEX.XamPlugin.AudioPlayer.Android's loop players.
    /// </summary>
    [Collection("App")]
    public sealed class SmartSleepTests : IClassFixture<BackendServer>
    {
        private readonly BackendServer _server;

        public SmartSleepTests(BackendServer server) { _server = server; }

        private static string FeedbackAudioFolder => Path.Combine(FileSystem.CacheDirectory, "audio", "feedback");

        private static bool FeedbackAudioPlays() =>
            MediaPlayer.Live.Any(p => !p.IsReleased && p.IsPlaying && (p.DataSource ?? "").StartsWith(FeedbackAudioFolder));

        [Fact]
        public void MemberStartsSessionThatPlaysReadsStagesAndSubmits()
        {
            using var night = new Night(_server, member: true);
            var host = night.StartAndOpenIntervention();
            try
            {
                Assert.Equal("智能助眠", Night.Page(host).Title);
                var control = Night.Control(host);
                // 1 h 30 min on the control's pickers (the countdown is on by default).
                control.FindByName<NumberPickerPage>("npk").CurrentItem = "1";
                control.FindByName<NumberPickerPageMM>("npkMM").CurrentItem = "30";
                host.Tap(Night.Button(host, "btnStart"));
                Night.WaitFor(host, ProcessStatus.IsStarted);
                Assert.Equal(TimeSpan.FromMinutes(90), control.ProcessController.Duration);

                // BRARENEX.Sleep.Feedback's first plan downloaded from the audio catalogue and played by BRARENEX.XamPlugin.Solution on the loop players.
                Assert.NotEmpty(Directory.GetFiles(FeedbackAudioFolder));
                Assert.True(host.RunUntil(FeedbackAudioPlays, TimeSpan.FromSeconds(20)), "no loop player plays the feedback audio: "
                    + string.Join(", ", MediaPlayer.Live.Select(p => $"{p.DataSource} {p.IsPlaying} {p.IsReleased}")));
                Assert.NotNull(control.FeedbackAssessment);
                // The mattress is read through BLEDataProducer and BRARENEX.Device.Mattress's decoder.
                Assert.True(host.RunUntil(() => control.MattressViewModel.InnerModel.HeartRate == Night.HeartRate, TimeSpan.FromSeconds(10)), "no reading from the mattress");
                Assert.Equal(Night.Breathing, control.MattressViewModel.InnerModel.Breathing);
                // Sleep stages every 10 s of the session; each stage goes into the chart and the report.
                Assert.True(host.RunUntil(() => control.SleepViewModel.InnerModel.PeriodCollection.Count > 0, TimeSpan.FromSeconds(30)), "no sleep stage");
                Assert.True(host.RunUntil(() => MattressReportSaver.Instance.PeriodsJson.Count > 0, TimeSpan.FromSeconds(10)), "no stage in the report");
                // The screen: the stages on the ring, the elapsed time, the live heart rate and breathing.
                Assert.Same(control.SleepViewModel.InnerModel.PeriodCollection, control.FindByName<SleepPeriodCircle>("sleepPeriodCircle").DataPointCollection);
                Assert.True(host.RunUntil(() => control.FindByName<Label>("lblPosition").Text == new PositionToStringConverter().Convert(control.ProcessController.Position, null, null, null) as string
                    && control.ProcessController.Position >= TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(5)), "the elapsed time is not shown");
                Assert.Equal($"{Night.HeartRate} 次/分", control.FindByName<Label>("lblHeartRate").Text);
                Assert.Equal($"{Night.Breathing} 次/分", control.FindByName<Label>("lblBreathing").Text);
                // The server marks the mattress in use and has the monitor data of the first submit.
                var mattress = night.ServerMattress();
                Assert.Equal(night.Uuid, mattress.GetProperty("inUseBy").GetString());
                Assert.Equal(Night.HeartRate.ToString(), mattress.GetProperty("lastMonitor").GetProperty("heartrate").GetString());
                Assert.NotNull(Settings.Instance.CurrentProject);
                Assert.False(Night.Button(host, "btnStart").IsVisible);
                Assert.True(Night.Button(host, "btnStop").IsVisible);
            }
            finally { Night.Stop(host); }
        }

        [Fact]
        public void CountdownOfAFewMinutesEndsTheNightByItself()
        {
            using var night = new Night(_server, member: true);
            var host = night.StartAndOpenIntervention();
            try
            {
                var control = Night.Control(host);
                control.FindByName<NumberPickerPage>("npk").CurrentItem = "0";
                control.FindByName<NumberPickerPageMM>("npkMM").CurrentItem = "2";
                host.Tap(Night.Button(host, "btnStart"));
                Night.WaitFor(host, ProcessStatus.IsStarted);
                Assert.Equal(TimeSpan.FromMinutes(2), control.ProcessController.Duration);
                // The session clock is real time: it is moved on as a resumed night's is, to 15 s before the end.
                var clock = control.ProcessController;
                clock.Start(clock.StartTime, clock.Duration, clock.Duration - TimeSpan.FromSeconds(15));
                Night.WaitFor(host, ProcessStatus.IsStoped, 60);
                night.Screen.WaitFor(host, "睡眠数据不足，无法生成报告。");
                Assert.Equal(System.Text.Json.JsonValueKind.Null, night.ServerMattress().GetProperty("inUseBy").ValueKind);
            }
            finally { Night.Stop(host); }
        }

        [Fact]
        public void AudioPlaysAgainWhenTheAppComesBack()
        {
            using var night = new Night(_server, member: true);
            var host = night.StartAndOpenIntervention();
            try
            {
                host.Tap(Night.Button(host, "btnStart"));
                Night.WaitFor(host, ProcessStatus.IsStarted);
                Assert.True(host.RunUntil(FeedbackAudioPlays, TimeSpan.FromSeconds(20)));
                // The app goes to the background and the system stops its sound meanwhile.
                var activity = host.TopActivity;
                activity.PerformPause();
                activity.PerformStop();
                foreach (var player in MediaPlayer.Live.Where(p => !p.IsReleased && p.IsPlaying))
                    player.Pause();
                Assert.False(FeedbackAudioPlays());
                // Back in front: App.OnResume resumes the session's loop players.
                activity.PerformRestart();
                activity.PerformStart();
                activity.PerformResume();
                Assert.True(host.RunUntil(FeedbackAudioPlays, TimeSpan.FromSeconds(5)), "the audio did not play again");
            }
            finally { Night.Stop(host); }
        }

        [Fact]
        public void WithoutMembershipTheStartLeadsToServiceList()
        {
            using var night = new Night(_server, member: false);
            var host = night.StartAndOpenIntervention();
            try
            {
                // What "开始助眠" runs (the page's own tap also starts a wait for the session that never ends).
                _ = Night.Control(host).Start(false);
                host.WaitFor<ServiceListPage>();
                host.Pump(TimeSpan.FromSeconds(2)); // the page lists its prices
                Night.WaitFor(host, ProcessStatus.IsStoped);
                Assert.Null(night.ServerMattress().GetProperty("inUseBy").GetString());
                Assert.Null(Night.Control(host).MattressDP);
            }
            finally { Night.Stop(host); }
        }

        [Fact]
        public void WithoutBoundMattressTheStartIsRefused()
        {
            using var night = new Night(_server, member: true);
            var host = night.StartAndOpenIntervention(bound: false);
            try
            {
                _ = Night.Control(host).Start(false);
                night.Screen.WaitFor(host, "请先添加监测垫");
                Night.WaitFor(host, ProcessStatus.IsStoped);
                Assert.IsType<InterventionPage>(host.CurrentPage);
            }
            finally { Night.Stop(host); }
        }

        [Fact]
        public void SignedOutUserIsSentToLogin()
        {
            using var night = new Night(_server, member: true);
            var host = night.StartAndOpenIntervention();
            try
            {
                // The account was signed out meanwhile (a -1 answer to any call does this).
                // Not before the start's own sign-in (login/login) is through: it stores the account anew and fetches its
                // info, QR code and coupons in the background, the coupons last (what the user page then shows).
                Assert.True(host.RunUntil(() => Settings.Instance.User?.Coupons != null, AppDriver.Timeout), "the start's sign-in did not finish");
                host.Pump(TimeSpan.FromMilliseconds(500));
                Settings.Instance.Logout();
                Assert.Null(Settings.Instance.User);
                _ = Night.Control(host).Start(false);
                night.Screen.WaitFor(host, "请先登录账号");
                host.WaitFor<LoginPage>();
                Night.WaitFor(host, ProcessStatus.IsStoped);
            }
            finally { Night.Stop(host); }
        }

        [Fact]
        public void FailedAudioDownloadStopsTheStart()
        {
            using var night = new Night(_server, member: true);
            var host = night.StartAndOpenIntervention();
            try
            {
                // The phone cannot store the audio: a file stands where its folder would go.
                Directory.CreateDirectory(Path.GetDirectoryName(FeedbackAudioFolder));
                if (Directory.Exists(FeedbackAudioFolder))
                    Directory.Delete(FeedbackAudioFolder, true);
                File.WriteAllText(FeedbackAudioFolder, "");
                _ = Night.Control(host).Start(false);
                night.Screen.WaitFor(host, "下载音频文件");
                Night.WaitFor(host, ProcessStatus.IsStoped);
                Assert.Null(Night.Control(host).MattressDP);
                Assert.False(FeedbackAudioPlays());
                Assert.Null(night.ServerMattress().GetProperty("inUseBy").GetString());
            }
            finally { Night.Stop(host); }
        }
    }
}
