/*
 * These tests open the FAQ page from the user tab, follow its live-chat command to the feedback
 * page, go back twice, and open customer service. Each page's title and the web address or text it
 * shows are checked along the way. The second test hands the WeChat helper subscribe-message
 * replies while the FAQ page is open, and reads the phone's screen lines to see whether an alert
 * appears.
 */
using System.Linq;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Start;
using SleepInterventionSystem.ViewModels;
using SleepInterventionSystem.Views;
using WeChat.Core.Resp;
using Xamarin.Forms;
using Xunit;

namespace SleepInterventionSystem.Tests.Membership
{
    /// <summary>帮助反馈 (FAQPage → FeedbackPage) and 联系客服 (CustomerService) from the user tab; WeChat's subscribe-message reply.</summary>
    [Collection("App")]
    public sealed class HelpTests : IClassFixture<BackendServer>
    {
        private readonly BackendServer _server;

        public HelpTests(BackendServer server) { _server = server; }

        [Fact]
        public void HelpFeedbackAndCustomerServiceOpenFromTheUserTab()
        {
            var host = AppDriver.StartSignedIn(_server);
            try
            {
                // Run executes the command and keeps the app running until the given page is
                // current.
                host.Run(host.UserTab().FAQCommand, until: () => host.CurrentPage is FAQPage);
                var faq = host.ViewModel<FAQPageViewModel>();
                Assert.Equal("帮助反馈", host.CurrentPage.Title);
                // The page shows its content through a web view bound to a fixed address.
                Assert.Equal("https://www.sleepcare.example/vue-xm-examine/faqinfo.html", ((UrlWebViewSource)host.CurrentPage.Find<WebView>().Single().Source).Url);

                host.Run(faq.LiveChatCommand, until: () => host.CurrentPage is FeedbackPage);
                Assert.Equal("留言反馈", host.CurrentPage.Title);
                Assert.Equal("https://www.sleepcare.example/vue-examine-backend/#/UpLoad", host.ViewModel<FeedbackPageViewModel>().WebViewSource);

                // Each Back is followed by WaitFor, so the next command runs on the page expected.
                host.Back();
                host.WaitFor<FAQPage>();
                host.Back();
                host.WaitFor<UserPage>();
                // The customer service command is run on the user tab again after returning to the
                // user page.
                host.Run(host.UserTab().CustomerServiceCommand, until: () => host.CurrentPage is CustomerService);
                Assert.Equal("联系我们", host.CurrentPage.Title);
                Assert.Contains(host.CurrentPage.Find<Label>(), l => l.Text == "客服邮箱:service@support.example");
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void SubscribeMessageReplyOnTheHelpPage()
        {
                        // Collects the lines the app shows, such as toasts and alerts, so the test
                        // can wait for one or check that one is absent.
                        using var lines = new PhoneScreen();
            var host = AppDriver.StartSignedIn(_server);
            var weChat = WeChat.Android.WeChatHelper.GetInstance();
            try
            {
                host.Run(host.UserTab().FAQCommand, until: () => host.CurrentPage is FAQPage);
                // Declined: nothing is sent on.
                weChat.AnswerSubscribeMessage(new SubscribeMessageResp { IsConfirm = false, OpenId = "o1", TemplateId = "t1" });
                // A declined reply produces nothing to wait for, so the app is pumped for a fixed
                // 500 ms before checking that no alert line appeared.
                host.Pump(System.TimeSpan.FromMilliseconds(500));
                Assert.DoesNotContain(lines.Lines, l => l.StartsWith("Alert:"));
                // Confirmed: the WeChat token refresh (weixinapp/refreshAccessToken) is refused, as WeChat sign-in is not rebuilt.
                weChat.AnswerSubscribeMessage(new SubscribeMessageResp { IsConfirm = true, OpenId = "o1", TemplateId = "t1" });
                lines.WaitFor(host, "Alert: 提示 | 微信服务不可用");
            }
            finally { host.Stop(); }
        }
    }
}
