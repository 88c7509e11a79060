/*
 * Tests push handling end to end. Each test signs up a fresh account on the shared BackendServer
 * and starts the app signed in. Each then feeds a notification's extras through
 * JPushInterface.ShowNotification and OpenNotification, or runs the home banner command. It then
 * waits for the page the extras' type selects and for the server's pushOpens or popupCalls record
 * of it. Tag tests swap the SDK's receiver or preset Settings.Instance.SetTagsSucceed before
 * start, then read the tag state back through TagBound. Every test ends with host.Settle in a
 * finally block, so the next test starts from a stopped host.
 */
using System.Linq;
using CN.Jpush.Android.Api;
using FFImageLoading.Forms;
using SleepInterventionSystem.Droid;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Start;
using SleepInterventionSystem.ViewModels;
using SleepInterventionSystem.Views;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xunit;

namespace SleepInterventionSystem.Tests.Push
{
    /// <summary>Push notifications from the start: tags set for the signed-in user until they succeed, a notification delivered
    /// and tapped through the JPush stand-in (SleepInterventionSystem.Droid's receiver, or OpenClickActivity on a vendor channel), reaching the top view
    /// model, which opens what its type says and reports it to the server.</summary>
    [Collection("App")]
    public sealed class NotificationTests : IClassFixture<BackendServer>
    {
        /// <summary>
        /// One server process per class via the xUnit fixture; every test signs up its own account,
        /// so records can be told apart by uuid.
        /// </summary>
        private readonly BackendServer _server;

        public NotificationTests(BackendServer server) { _server = server; }

        /// <summary>The SDK answering a tag operation with a time-out (6002), as it does when its server is not reached.</summary>
        private sealed class TimingOutReceiver : MyMessageReceiver
        {
            /// <summary>
            /// Forces the time-out code before handing the result to the app's own receiver, so the
            /// app sees every tag operation as failed.
            /// </summary>
            public override void OnTagOperatorResult(Android.Content.Context p0, JPushMessage p1)
            {
                p1.ErrorCode = 6002;
                base.OnTagOperatorResult(p0, p1);
            }
        }

        /// <summary>
        /// Subscribes, asks, then unsubscribes straight after CheckTagState. The result only counts
        /// if the completed event fires inside that call; otherwise bound stays false.
        /// </summary>
        private static bool TagBound(string tag)
        {
            var bound = false;
            System.EventHandler<SelreLix.Notification.JPush.Core.CheckTagOperatorCompletedEventArgs> onCheck = (s, e) => bound = e.TagCheckStateResult;
            App.NotificationService.CheckTagOperatorCompleted += onCheck;
            App.NotificationService.CheckTagState(tag);
            App.NotificationService.CheckTagOperatorCompleted -= onCheck;
            return bound;
        }

        /// <summary>
        /// OpenNotification taps the notification by the id 1 given to ShowNotification, so both
        /// calls must use the same id.
        /// </summary>
        private static void Open(AndroidHost.Host host, string extras)
        {
            // A notification arrives on JPush's own channel and the user taps it.
            JPushInterface.ShowNotification(host.Application, new NotificationMessage
            {
                NotificationId = 1, MsgId = "m1", NotificationTitle = "e睡眠", NotificationContent = "通知", NotificationExtras = extras
            });
            JPushInterface.OpenNotification(host.Application, 1);
        }

        [Fact]
        public void StartSetsTheUserTagUntilItSucceeds()
        {
            var account = AppDriver.SignUp(_server);
            var uuid = account.Uuid;
            var host = AppDriver.StartSignedIn(_server, account);
            try
            {
                host.WaitFor<HomePage>();
                // SetTagsSucceed is the persisted flag that the app checks to decide whether a
                // start sets the tags again.
                Assert.True(host.RunUntil(() => Settings.Instance.SetTagsSucceed, AppDriver.Timeout), "the tags were not set");
                // The tag is the account uuid with its dashes removed; for example, "a-b-c" is
                // checked as "abc".
                Assert.True(TagBound(uuid.Replace("-", "")));
            }
            finally { host.Settle(); }
        }

        [Fact]
        public void TagsThatFailAreSetAgainAtTheNextStart()
        {
            var account = AppDriver.SignUp(_server);
            var uuid = account.Uuid;
            // The callback runs before the app starts and swaps the receiver type, so tag results
            // reach the app through TimingOutReceiver with code 6002.
            var host = AppDriver.StartSignedIn(_server, account, () => CN.Jpush.Android.Api.JPushInterface.ReceiverType = typeof(TimingOutReceiver));
            try
            {
                host.WaitFor<HomePage>();
                // The wait ends once the SDK reports the tag bound, which shows that the app did
                // call for it even though the receiver reports a time-out.
                Assert.True(host.RunUntil(() => TagBound(uuid.Replace("-", "")), AppDriver.Timeout), "the tags were not tried");
                // Gives the app time to handle the failed result before checking that the flag was
                // left false, so the next start tries again.
                host.Pump(System.TimeSpan.FromMilliseconds(300));
                Assert.False(Settings.Instance.SetTagsSucceed);
            }
            finally { host.Settle(); }

            // Once they succeeded, a start leaves them alone.
            host = AppDriver.StartSignedIn(_server, account, () => Settings.Instance.SetTagsSucceed = true);
            try
            {
                host.WaitFor<HomePage>();
                // After a second of pumping, TagBound is still false, which shows that this start
                // did not set the user tag.
                host.Pump(System.TimeSpan.FromSeconds(1));
                Assert.False(TagBound(uuid.Replace("-", "")));
            }
            finally { host.Settle(); }
        }

        [Fact]
        public void OpenedNotificationOpensItsWebPageAndIsReported()
        {
            var account = AppDriver.SignUp(_server);
            var uuid = account.Uuid;
            using var output = new PhoneScreen();
            var host = AppDriver.StartSignedIn(_server, account);
            try
            {
                host.WaitFor<HomePage>();
                // Type 1 opens the url in a web page; the {UUID} placeholder must be replaced with
                // the account uuid, as the Source check below shows.
                Open(host, PushDriver.Extras(41, 1, "睡眠知识", _server.Address + "/pages/sleep-knowledge.html?u={UUID}"));

                Assert.Contains("[notification] e睡眠 通知", output.Lines);
                var page = host.WaitFor<HybridWebViewPage>();
                var vm = (HybridWebViewPageViewModel)page.BindingContext;
                Assert.Equal("睡眠知识", vm.Title);
                Assert.Equal(_server.Address + "/pages/sleep-knowledge.html?u=" + uuid, vm.Source);
                // pushOpens holds the notification id as a string, so id 41 arrives as "41".
                host.WaitReceived(_server, "pushOpens", r => r == "41");
                // The extra half second lets any late navigation happen, so the stack check proves
                // that the web page was pushed once over the tabs and that no second activity was
                // started.
                host.Pump(System.TimeSpan.FromMilliseconds(500));
                Assert.Equal(new[] { typeof(MainPrismTabbedPage), typeof(HybridWebViewPage) }, host.Shown<MainNavigationPage>().Navigation.NavigationStack.Select(p => p.GetType()));
                Assert.Single(host.Activities);
            }
            finally { host.Settle(); }
        }
    
        [Fact]
        public void OpenedPopupNotificationRunsItsMethodOnImageTapAndCloses()
        {
            var account = AppDriver.SignUp(_server);
            var uuid = account.Uuid;
            var host = AppDriver.StartSignedIn(_server, account);
            try
            {
                host.WaitFor<HomePage>();
                // For a popup, the url field of the extras carries this serialized
                // NotificationPopupInfo rather than an address.
                var info = Newtonsoft.Json.JsonConvert.SerializeObject(new NotificationPopupInfo
                {
                    id = 42, type = 1, title = "睡眠知识", url = _server.Address + "/pages/sleep-knowledge.html",
                    image = _server.Address + "/images/banner2.png", method = "cloud-push-service/popup/rate/{UUID}/{LEVEL}"
                });
                // Type 3 shows NotificationPopupPage built from the info instead of navigating.
                Open(host, PushDriver.Extras(42, 3, "活动", info));

                var popup = host.WaitFor<NotificationPopupPage>();
                var image = popup.FindByName<CachedImage>("cachedImage");
                Assert.Equal(_server.Address + "/images/banner2.png", ((UriImageSource)image.Source).Uri.ToString());
                Assert.True(popup.IsVisible);
                // Root, the rating area, stays hidden for this popup; the type 5 banner in the
                // next test shows it.
                Assert.False(popup.FindByName<StackLayout>("Root").IsVisible);
                host.WaitReceived(_server, "pushOpens", r => r == "42");

                // A tap on the image runs the popup's own type (a web page), calls its method with level 1 and closes it.
                var tap = (TapGestureRecognizer)image.GestureRecognizers.Single();
                // The tap command runs with its own parameter; the condition needs both the popup
                // closed and the web page on top.
                host.Run(tap.Command, tap.CommandParameter, () => host.Shown<NotificationPopupPage>() == null && host.CurrentPage is HybridWebViewPage);
                // {UUID} becomes the account uuid and {LEVEL} becomes 1 for an image tap, and the
                // server records the path with a leading slash.
                host.WaitReceived(_server, "popupCalls", c => c == $"/cloud-push-service/popup/rate/{uuid}/1");
            }
            finally { host.Settle(); }
        }

        [Fact]
        public void FeedbackPopupButtonsSendTheRatingOrZeroAndClose()
        {
            var account = AppDriver.SignUp(_server);
            var uuid = account.Uuid;
            var host = AppDriver.StartSignedIn(_server, account);
            try
            {
                host.WaitFor<HomePage>();
                var home = host.ViewModel<HomePageViewModel>();
                // This banner goes straight to BannerCommand, with no push; type 5 gives the popup
                // with stars and two buttons.
                var banner = new NotificationPopupInfo { id = 9, type = 5, title = "评价", image = _server.Address + "/images/banner2.png", method = "cloud-push-service/popup/rate/{UUID}/{LEVEL}" };

                // 确定 sends the stars chosen.
                host.Run(home.BannerCommand, banner, () => host.CurrentPage is NotificationPopupPage);
                var popup = (NotificationPopupPage)host.CurrentPage;
                var root = popup.FindByName<StackLayout>("Root");
                Assert.True(root.IsVisible);
                var rating = root.Children.OfType<Syncfusion.SfRating.XForms.SfRating>().Single();
                // The value set here becomes {LEVEL}, so 4 is expected in the call checked below.
                rating.Value = 4;
                var buttons = root.Children.OfType<Grid>().Single().Children.OfType<SfButton>().ToList();
                Assert.Equal(new[] { "取消", "确定" }, buttons.Select(b => b.Text));
                host.Pump(System.TimeSpan.FromSeconds(3.1)); // the command waits out the three seconds after a navigation
                // The second button, 确定, sends the rating.
                buttons[1].SendClicked();
                Assert.True(host.RunUntil(() => host.Shown<NotificationPopupPage>() == null, AppDriver.Timeout), host.Screen);
                // With the value 4 above, the method path becomes
                // /cloud-push-service/popup/rate/{uuid}/4.
                host.WaitReceived(_server, "popupCalls", c => c == $"/cloud-push-service/popup/rate/{uuid}/4");

                // 取消 sends 0.
                host.Run(home.BannerCommand, banner, () => host.CurrentPage is NotificationPopupPage);
                // The buttons are looked up again because the earlier list belongs to the popup
                // that has already closed.
                buttons = ((NotificationPopupPage)host.CurrentPage).FindByName<StackLayout>("Root").Children.OfType<Grid>().Single().Children.OfType<SfButton>().ToList();
                buttons[0].SendClicked();
                Assert.True(host.RunUntil(() => host.Shown<NotificationPopupPage>() == null, AppDriver.Timeout), host.Screen);
                host.WaitReceived(_server, "popupCalls", c => c == $"/cloud-push-service/popup/rate/{uuid}/0");
                // Both buttons close the popup and leave the home tab on top.
                Assert.Equal("MainNavigationPage > MainPrismTabbedPage > HomePage", host.Screen);
            }
            finally { host.Settle(); }
        }

        [Fact]
        public void OpenedPageNotificationOpensThePage()
        {
            var account = AppDriver.SignUp(_server);
            var uuid = account.Uuid;
            var host = AppDriver.StartSignedIn(_server, account);
            try
            {
                host.WaitFor<HomePage>();
                // Type 2 with a page name navigates to that page.
                Open(host, PushDriver.Extras(43, 2, "常见问题", nameof(FAQPage)));
                host.WaitFor<FAQPage>();
                host.WaitReceived(_server, "pushOpens", r => r == "43");
            }
            finally { host.Settle(); }
        }

        [Fact]
        public void SleepTypeNotificationOpensInterventionPageWithThatType()
        {
            var account = AppDriver.SignUp(_server);
            var host = AppDriver.StartSignedIn(_server, account);
            try
            {
                host.WaitFor<HomePage>();
                // Type 2 with a SleepType name sets Settings.Instance.SleepType and opens
                // InterventionPage, titled with the notification's title.
                Open(host, PushDriver.Extras(46, 2, "睡眠监测", nameof(SleepType.Monitor)));
                host.WaitFor<InterventionPage>();
                Assert.Equal(SleepType.Monitor, Settings.Instance.SleepType);
                Assert.Equal("睡眠监测", host.ViewModel<InterventionPageViewModel>().Title);
                host.WaitReceived(_server, "pushOpens", r => r == "46");
            }
            finally { host.Settle(); }
        }

        [Fact]
        public void NotificationWithoutValidExtrasOpensNothing()
        {
            var account = AppDriver.SignUp(_server);
            var uuid = account.Uuid;
            var host = AppDriver.StartSignedIn(_server, account);
            try
            {
                host.WaitFor<HomePage>();
                // Extras that are not JSON must open nothing.
                Open(host, "{not json");
                // Null extras must open nothing as well.
                Open(host, null);
                // These extras parse, but "nowhere" names no page, so they are reported yet open
                // nothing.
                Open(host, PushDriver.Extras(44, 2, "无页面", "nowhere"));
                host.Pump(System.TimeSpan.FromSeconds(1));
                Assert.Equal("MainNavigationPage > MainPrismTabbedPage > HomePage", host.Screen);
                // The one that parsed is reported; its page is not one.
                host.WaitReceived(_server, "pushOpens", r => r == "44");
            }
            finally { host.Settle(); }
        }

        [Fact]
        public void NotificationThatLaunchedTheAppOpensOnceTheFirstPageIsUp()
        {
            var account = AppDriver.SignUp(_server);
            var uuid = account.Uuid;
            // A vendor channel's notification, tapped while the app is not running: its intent for OpenClickActivity starts the app.
            JPushInterface.ShowNotification(null, new NotificationMessage
            {
                NotificationId = 45, MsgId = "45", NotificationTitle = "e睡眠", NotificationContent = "常见问题", NotificationExtras = PushDriver.Extras(45, 2, "常见问题", nameof(FAQPage))
            }, 1, "com.hc.sleepintervention.OpenClickActivity");
            // The notification is shown and opened before any host exists; the value returned is
            // passed to StartSignedIn as its launch.
            var launch = JPushInterface.OpenNotification(null, 45);
            var host = AppDriver.StartSignedIn(_server, account, launch: launch);
            try
            {
                host.WaitFor<FAQPage>();
                // The page from the launch is pushed over the tabs only after the first page is
                // up, giving a stack of exactly two pages.
                Assert.Equal(new[] { typeof(MainPrismTabbedPage), typeof(FAQPage) }, host.Shown<MainNavigationPage>().Navigation.NavigationStack.Select(p => p.GetType()));
                host.WaitReceived(_server, "pushOpens", r => r == "45");
                Assert.Single(host.Activities);
                // The launch ends with the single MainActivity on top.
                Assert.IsType<MainActivity>(host.TopActivity);
            }
            finally { host.Settle(); }
        }
}
}
