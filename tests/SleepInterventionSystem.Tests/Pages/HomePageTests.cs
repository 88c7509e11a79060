/*
 * Xunit tests for the home tab. Each test starts the app against the shared fake backend, reaches
 * HomePage, and checks the banners and plan tiles it loads. They then run the view model's
 * commands and wait until the expected page is on screen. Every test stops the host in `finally`,
 * except the banner-type test, which settles it. The classes in the "App" collection therefore
 * never overlap.
 */
using System;
using System.Linq;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Push;
using SleepInterventionSystem.Tests.Start;
using SleepInterventionSystem.ViewModels;
using SleepInterventionSystem.Views;
using Xamarin.Forms;
using Xunit;

namespace SleepInterventionSystem.Tests.Pages
{
    /// <summary>The home tab: banners, the activity of the app's version, plan tiles and where each tile leads.</summary>
    [Collection("App")]
    public sealed class HomePageTests : IClassFixture<BackendServer>
    {
        /// <summary>
        /// One backend instance, created by xUnit, is shared by every test in this class.
        /// </summary>
        private readonly BackendServer _server;

        public HomePageTests(BackendServer server) { _server = server; }

        /// <summary>
        /// The first launch of a version with a matching server activity opens the activity page
        /// before home appears.
        /// </summary>
        [Fact]
        public void FirstArrivalOpensTheActivityThenShowsBannersAndPlanTiles()
        {
            // The server has an activity for "esleep1.8.0" only.
            Environment.SetEnvironmentVariable("SIS_APP_VERSION", "1.8.0");
            // The environment variable must be set before the start so that the app reads the new
            // version.
            var host = AppDriver.StartSignedIn(_server);
            try
            {
                var activity = host.ViewModel<HybridWebViewPageViewModel>();
                Assert.Equal(_server.Address + "/pages/sleep-knowledge.html", activity.Source);
                Assert.Equal("睡眠知识", activity.Title);
                // Leaving the activity is the step that uncovers the home page underneath it.
                host.Back();
                var home = host.WaitFor<HomePage>();
                var vm = (HomePageViewModel)home.BindingContext;
                // Banners and tiles load asynchronously, so the test waits until both counts reach
                // the backend's numbers. These are two banners, and three tiles built in
                // code-behind into `grid2`.
                Assert.True(host.RunUntil(() => vm.Bans?.Count == 2 && home.FindByName<Grid>("grid2").Children.Count == 3, AppDriver.Timeout));
                // Tile order follows the server's plan list.
                Assert.Equal(new[] { "七天睡眠改善", "减压放松", "规律作息" }, vm.PlanPageItems.Select(p => p.planName));
                // Banner image paths are returned relative and joined to the server address.
                Assert.Equal(_server.Address + "/images/banner1.png", vm.Bans[0].imgage);
                // More than two plans: "更 多" shows.
                Assert.True(vm.HaveMorePlan);
            }
            finally
            {
                // The host stops before the variable is cleared, so a running app never reads a
                // half-reset environment.
                host.Stop();
                Environment.SetEnvironmentVariable("SIS_APP_VERSION", null);
            }
        }

        /// <summary>
        /// Walks every home command in turn, returning home between steps so each command starts
        /// from the same screen.
        /// </summary>
        [Fact]
        public void EachTileAndBannerLeadsWhereItsCommandSays()
        {
            var host = AppDriver.StartSignedIn(_server);
            try
            {
                var home = host.WaitFor<HomePage>();
                var vm = (HomePageViewModel)home.BindingContext;
                var grid = home.FindByName<Grid>("grid2");
                Assert.True(host.RunUntil(() => vm.Bans?.Count == 2 && grid.Children.Count == 3, AppDriver.Timeout));

                // The plan tile built in code-behind, tapped.
                var tap = (TapGestureRecognizer)((Grid)((Frame)grid.Children[1]).Content).GestureRecognizers[0];
                // The tile's own recognizer command and parameter are run rather than a view-model
                // command, which tests the code-behind wiring. The second child is the second
                // plan, "减压放松".
                host.Run(tap.Command, tap.CommandParameter, () => host.CurrentPage is PlanDetailsPage);
                Assert.Equal("减压放松", host.ViewModel<PlanDetailsPageViewModel>().Title);
                BackHome(host);

                // The auto-sleep tile stores `SleepType.Auto` in the settings before it navigates,
                // as the next assertion checks.
                host.Run(vm.AutoSleepCommand, "ZNZM", () => host.CurrentPage is InterventionPage);
                Assert.Equal(SleepType.Auto, Settings.Instance.SleepType);
                BackHome(host);
                host.Run(vm.SleepCommand, "夜间助眠", () => host.CurrentPage is HelpSleepPage);
                BackHome(host);
                host.Run(vm.FocusCommand, "提神醒脑", () => host.CurrentPage is RefreshPage);
                BackHome(host);
                // This command needs no parameter.
                host.Run(vm.PlanPageCommand, null, () => host.CurrentPage is PlanPage);
                BackHome(host);

                // A web banner opens its page; the rating banner opens the popup with its picture.
                host.Run(vm.BannerCommand, vm.Bans[0], () => host.CurrentPage is HybridWebViewPage);
                // The first banner is a web page, so its URL reaches the hybrid web view's
                // `Source`.
                Assert.Equal(_server.Address + "/pages/sleep-knowledge.html", host.ViewModel<HybridWebViewPageViewModel>().Source);
                BackHome(host);
                // The second banner opens a popup, which does not replace the page.
                host.Run(vm.BannerCommand, vm.Bans[1], () => host.CurrentPage is NotificationPopupPage);
                // In the screen string, ">" nests pages, and "+" shows the popup laid over
                // HomePage.
                Assert.Equal("MainNavigationPage > MainPrismTabbedPage > HomePage + NotificationPopupPage", host.Screen);
            }
            finally { host.Stop(); }
        }

        /// <summary>
        /// A page-type banner whose `url` names a `SleepType` member navigates straight to
        /// InterventionPage.
        /// </summary>
        [Fact]
        public void BannerNamingASleepTypeOpensInterventionPageWithIt()
        {
            var host = AppDriver.StartSignedIn(_server);
            try
            {
                var vm = host.ViewModel<HomePageViewModel>();
                // The setting starts at Auto so the assertion below proves the banner changed it
                // to Sleep.
                Settings.Instance.SleepType = SleepType.Auto;
                // Because of `nameof`, the URL is the member's name, "Sleep", and is not a path.
                host.Run(vm.BannerCommand, new NotificationPopupInfo { type = (int)NotificationPageType.Page, url = nameof(SleepType.Sleep) },
                    () => host.CurrentPage is InterventionPage);
                Assert.Equal(SleepType.Sleep, Settings.Instance.SleepType);
                Assert.Equal("助眠", host.ViewModel<InterventionPageViewModel>().Title);
                // InterventionPage sits directly under the navigation page, not inside the tabs.
                Assert.Equal("MainNavigationPage > InterventionPage", host.Screen);
            }
            finally { host.Settle(); }
        }

        /// <summary>
        /// A start through `Start`, not `StartSignedIn`, leaves the loaders with no signed-in user,
        /// so nothing is fetched.
        /// </summary>
        [Fact]
        public void WithoutSignedInUserNoBannersOrPlansAreLoaded()
        {
            var host = AppDriver.Start(_server, AppDriver.CompleteUser(), firstLaunchOfVersion: false);
            try
            {
                var home = host.WaitFor<HomePage>();
                var vm = (HomePageViewModel)home.BindingContext;
                // There is no condition to wait for here. The one-second pump gives any load a
                // chance to land before the null checks.
                host.Pump(TimeSpan.FromSeconds(1));
                Assert.Null(vm.Bans);
                Assert.Null(vm.PlanPageItems);
                Assert.Empty(home.FindByName<Grid>("grid2").Children);
            }
            finally { host.Stop(); }
        }

        /// <summary>
        /// Uses system back, then waits for HomePage to become current again.
        /// </summary>
        private static void BackHome(AndroidHost.Host host)
        {
            host.Back();
            host.WaitFor<HomePage>();
        }
    }
}
