/*
 * Drives the app through the back key on the tabbed home screen and on a pushed page. It checks
 * the toast lines that PhoneScreen captures, the page path in host.Screen and each tab view
 * model's NotificationService. Each test signs up a fresh account on the shared BackendServer
 * fixture and starts the app signed in. Each test calls host.Settle in a finally block, so a
 * failing assertion still stops the host.
 */
using System;
using System.Linq;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Start;
using SleepInterventionSystem.ViewModels;
using SleepInterventionSystem.Views;
using Xunit;

namespace SleepInterventionSystem.Tests.Push
{
    /// <summary>Leaving the app by pressing back twice on MainNavigationPage's root.</summary>
    [Collection("App")]
    public sealed class ExitTests : IClassFixture<BackendServer>
    {
        /// <summary>
        /// xUnit's class fixture hands both tests the same server process, so they share one port
        /// and one user store.
        /// </summary>
        private readonly BackendServer _server;

        public ExitTests(BackendServer server) { _server = server; }

        [Fact]
        public void BackTwiceShowsTheHintThenLeavesAndDestroysTheViewModels()
        {
            var account = AppDriver.SignUp(_server);
            using var output = new PhoneScreen();
            var host = AppDriver.StartSignedIn(_server, account);
            try
            {
                host.WaitFor<HomePage>();
                var tabs = host.Shown<MainPrismTabbedPage>();
                // The tab view models are captured before leaving, so the checks after the exit
                // run against the very objects the tabs were bound to.
                var viewModels = tabs.Children.Select(p => (NavigationBindableBase)p.BindingContext).ToList();
                Assert.All(viewModels, vm => Assert.NotNull(vm.NotificationService));

                host.Back();
                // The first back only shows the hint; the page path must stay on the home tab.
                Assert.Contains("[toast] 再按一次退出e睡眠", output.Lines);
                Assert.Equal("MainNavigationPage > MainPrismTabbedPage > HomePage", host.Screen);

                host.Back();
                Assert.True(host.RunUntil(() => host.TopActivity == null, AppDriver.Timeout), host.Screen);
                Assert.All(viewModels, vm => Assert.Null(vm.NotificationService));
                // Single proves that the second back left the app without showing the hint a
                // second time.
                Assert.Single(output.Lines, l => l == "[toast] 再按一次退出e睡眠");
            }
            finally { host.Settle(); }
        }

        [Fact]
        public void BackOnAPushedPageGoesBackWithoutTheHint()
        {
            var account = AppDriver.SignUp(_server);
            using var output = new PhoneScreen();
            var host = AppDriver.StartSignedIn(_server, account);
            try
            {
                host.WaitFor<HomePage>();
                var home = host.ViewModel<HomePageViewModel>();
                // The returned task is not awaited; the test waits for the page through
                // host.WaitFor instead.
                var navigation = home.NavigationService.NavigateAsync(nameof(FAQPage));
                host.WaitFor<FAQPage>();

                host.Back();
                host.WaitFor<HomePage>();
                // A back on a pushed page must pop it with no exit hint, keep the notification
                // service attached and leave one activity.
                Assert.DoesNotContain(output.Lines, l => l.Contains("再按一次退出"));
                Assert.NotNull(home.NotificationService);
                Assert.Single(host.Activities);
            }
            finally { host.Settle(); }
        }
    }
}
