/*
 * Xunit tests for the free sleep-aid and refresh timers. A home tile opens the timer page, and the
 * minute picker sets the time. The countdown command downloads and plays the audio and starts
 * ticking, and a long press on the progress bar resets the page to the picker. Another test covers
 * a zero time and a blocked audio cache: both stay on the picker, and nothing plays or counts
 * down.
 */
using System;
using System.Linq;
using SleepInterventionSystem.Controls;
using SleepInterventionSystem.Tests.Account;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Start;
using SleepInterventionSystem.ViewModels;
using SleepInterventionSystem.Views;
using Xamarin.Forms;
using Xunit;

namespace SleepInterventionSystem.Tests.Programmes
{
    /// <summary>
    /// The free sleep-aid and refresh timers (HelpSleepPage, RefreshPage): the picked time, NonFeedbackAppBase.Util.Audio's AudioController
    /// fetching the free audio and BRARENEX.Sleep.NonFeedback.Free's plan, the players, the countdown, the long press that ends it.
    /// </summary>
    [Collection("App")]
    public sealed class FreeTimerTests : IClassFixture<BackendServer>
    {
        /// <summary>
        /// The backend is shared by the class's tests.
        /// </summary>
        private readonly BackendServer _server;

        public FreeTimerTests(BackendServer server) { _server = server; }

        /// <summary>
        /// Both timers share one flow. Each row gives the home command's property name, its plan
        /// title, the expected page and the audio folder name.
        /// </summary>
        [Theory]
        [InlineData("SleepCommand", "夜间助眠", typeof(HelpSleepPage), "NonFeedbackFreeS")]
        [InlineData("FocusCommand", "提神醒脑", typeof(RefreshPage), "NonFeedbackFreeT")]
        public void TimerPlaysTheFreeAudioCountsDownAndStopsOnLongPress(string tile, string plan, Type pageType, string audioFolder)
        {
            var host = AppDriver.Start(_server, AppDriver.CompleteUser(), firstLaunchOfVersion: false);
            try
            {
                host.WaitFor<HomePage>();
                var home = host.ViewModel<HomePageViewModel>();
                // The command is fetched by property name through reflection, so that one theory
                // covers both tiles.
                var command = (System.Windows.Input.ICommand)typeof(HomePageViewModel).GetProperty(tile).GetValue(home);
                // `?.` covers the moment during navigation when no page is current yet.
                host.Run(command, plan, () => host.CurrentPage?.GetType() == pageType);
                var page = (ContentPage)host.CurrentPage;
                // Both pages use `HelpSleepPageViewModel`.
                var vm = host.ViewModel<HelpSleepPageViewModel>();
                Assert.Equal(plan, vm.Title);

                // 0 h 2 min on the pickers, then "开始".
                page.FindByName<NumberPickerPageMM>("Name2").CurrentItem = "2";
                // The picker's value is bound through to the view model's minute field.
                Assert.Equal("2", vm.CurrentItemMM);
                host.Run(vm.CountdownCommand, null, () => vm.ModelState == ModelState.CountDown);
                // Zero hours and two minutes make 2 × 60 = 120 seconds.
                Assert.Equal(120, vm.MaxSecs);
                var root = Android.Runtime.StandInSystem.DataRoot;
                Assert.True(host.RunUntil(() => ProgrammeSteps.Playing().Any(), AppDriver.Timeout), "the free audio does not play");
                // Every playing player whose file lies under the app's data root must come from
                // this timer's folder.
                Assert.All(Android.Media.MediaPlayer.Live.Where(p => p.IsPlaying && p.DataSource.StartsWith(root)), p => Assert.Contains(audioFolder, p.DataSource));

                // The countdown runs.
                Assert.True(host.RunUntil(() => vm.Times <= 118 && vm.CurrentProgress > 0, AppDriver.Timeout), "the countdown does not run");

                // The long press on "长按结束" runs the progress bar's command.
                var bar = page.FindByName<CustomProgressBar>("fg");
                // The test waits until the page is back on the picker and every player has
                // stopped.
                host.Run(bar.Command, null, () => vm.ModelState == ModelState.Picker && !ProgrammeSteps.Playing().Any());
                Assert.Equal(0, vm.CurrentProgress);
                var times = vm.Times;
                host.Pump(TimeSpan.FromSeconds(1.5));
                // `Times` stays unchanged through 1.5 s of pumping, which proves the countdown
                // timer stopped and was not just hidden.
                Assert.Equal(times, vm.Times);
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void ZeroTimeAndAFailedDownloadStartNoCountdown()
        {
            var host = AppDriver.Start(_server, AppDriver.CompleteUser(), firstLaunchOfVersion: false);
            // `PhoneScreen` collects the toasts and messages shown during the test and is disposed
            // at the end.
            using var screen = new PhoneScreen();
            try
            {
                host.WaitFor<HomePage>();
                host.Run(host.ViewModel<HomePageViewModel>().SleepCommand, "夜间助眠", () => host.CurrentPage is HelpSleepPage);
                var page = (HelpSleepPage)host.CurrentPage;
                var vm = host.ViewModel<HelpSleepPageViewModel>();
                page.FindByName<NumberPickerPageMM>("Name2").CurrentItem = "0";

                // No wait condition is given, because no state change is expected.
                host.Run(vm.CountdownCommand);

                // A zero time is refused with a toast, and the page stays on the picker.
                screen.WaitFor(host, "[toast] 请选择正确的时间");
                Assert.Equal(ModelState.Picker, vm.ModelState);
                Assert.Empty(ProgrammeSteps.Playing());

                // With the cache blocked, the next download fails.
                ProgrammeSteps.BlockAudioCache();
                page.FindByName<NumberPickerPageMM>("Name2").CurrentItem = "2";
                host.Run(vm.CountdownCommand);

                Assert.True(host.RunUntil(() => screen.Lines.Any(l => l.Contains("下载音频文件")), AppDriver.Timeout),
                    "no download failure shown; shown: " + string.Join(" | ", screen.Lines));
                Assert.Equal(ModelState.Picker, vm.ModelState);
                host.Pump(TimeSpan.FromSeconds(1.5));
                // The time stays at 120 after the pump, so the countdown never ticked.
                Assert.Equal(120, vm.Times);
            }
            finally { host.Stop(); }
        }
    }
}
