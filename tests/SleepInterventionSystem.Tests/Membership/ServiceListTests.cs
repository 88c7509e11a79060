/*
 * These tests open the membership page from the VIP card, pick a price row by tapping it, and
 * press the WeChat pay button. The WeChat helper is told whether WeChat is installed and how the
 * next payment answers. The phone's screen lines show what the app did: the pay request, toasts
 * and alerts. Each test that marks WeChat as installed marks it as not installed again in finally.
 * In every test the membership date stays null, whether the payment is unpaid, refused, or paid
 * only on the WeChat side.
 */
using System;
using System.Linq;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Models;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Start;
using SleepInterventionSystem.ViewModels;
using SleepInterventionSystem.Views;
using Xamarin.Forms;
using Xunit;

namespace SleepInterventionSystem.Tests.Membership
{
    /// <summary>Buying membership (会员中心, ServiceListPage) from the user tab's VIP card: prices, WeChat pay, the answer.</summary>
    [Collection("App")]
    public sealed class ServiceListTests : IClassFixture<BackendServer>
    {
        private readonly BackendServer _server;

        public ServiceListTests(BackendServer server) { _server = server; }

        /// <summary>
        /// Every use goes through the helper instance returned by GetInstance.
        /// </summary>
        private static WeChat.Android.WeChatHelper WeChat => global::WeChat.Android.WeChatHelper.GetInstance();

        /// <summary>Opens the membership page from the VIP card and waits for the server's price list.</summary>
        private static ServiceListPageViewModel OpenServiceList(AndroidHost.Host host)
        {
            host.Run(host.UserTab().VIPCommand, until: () => host.CurrentPage is ServiceListPage);
            var vm = host.ViewModel<ServiceListPageViewModel>();
            // The collection is null until the server answers, hence the null-conditional; the
            // wait ends only on a non-empty list.
            Assert.True(host.RunUntil(() => vm.HCServiceListRespCollection?.Count > 0, AppDriver.Timeout), "no price list");
            return vm;
        }

        private static void SelectRow(AndroidHost.Host host, int index)
        {
            var page = (ServiceListPage)host.CurrentPage;
            ContentView row = null;
            // A row is a content view bound to an HCServiceItem that has a gesture recognizer;
            // index picks the n-th such row in page order.
            Assert.True(host.RunUntil(() => (row = page.Find<ContentView>().Where(v => v.BindingContext is HCServiceItem && v.GestureRecognizers.Count > 0).ElementAtOrDefault(index)) != null, AppDriver.Timeout), "no row");
            host.Tap(row);
        }

        /// <summary>
        /// Finds the button by its text and raises its click through IButtonController, as a tap
        /// would.
        /// </summary>
        private static void TapPay(AndroidHost.Host host) =>
            ((IButtonController)((ServiceListPage)host.CurrentPage).Find<Button>().Single(b => b.Text == "微信支付")).SendClicked();

        [Fact]
        public void PriceListFromServerAndWeChatPayStaysUnpaid()
        {
                        using var lines = new PhoneScreen();
            var host = AppDriver.StartSignedIn(_server);
            WeChat.AnswerInstalled(true);
            try
            {
                var vm = OpenServiceList(host);
                Assert.Equal(new[] { "月度会员", "季度会员", "年度会员" }, vm.HCServiceListRespCollection.Select(s => s.title));
                SelectRow(host, 1);
                // Tapping the row at index 1 makes the item with id 2 current.
                Assert.Equal(2, vm.CurrentHCServiceListResp?.id);

                TapPay(host);
                // payment/hcWxPayOrder made the order, WeChat was asked to pay it and answered unpaid.
                lines.WaitFor(host, "WeChat: pay requested for prepay id prepay");
                // Without AnswerNextPayPaid the helper answers the payment as unpaid, and its log
                // line ends that way.
                Assert.Contains(lines.Lines, l => l.StartsWith("WeChat: pay requested") && l.EndsWith("; unpaid"));
                lines.WaitFor(host, "[toast] 支付失败。");
                // The page leaves its paying state after the failed payment.
                Assert.False(vm.IsPaying);
                Assert.Null(Settings.Instance.User.ValidDate);
            }
            finally { WeChat.AnswerInstalled(false); host.Stop(); }
        }

        [Fact]
        public void WeChatSayingPaidIsNotEnoughWhileTheServerHasNoPayment()
        {
                        using var lines = new PhoneScreen();
            var host = AppDriver.StartSignedIn(_server);
            WeChat.AnswerInstalled(true);
            try
            {
                OpenServiceList(host);
                SelectRow(host, 0);
                // Must be set before TapPay; only the next payment is answered as paid.
                WeChat.AnswerNextPayPaid();
                TapPay(host);
                // The page asks payment/orderQuery, which finds the order not paid.
                lines.WaitFor(host, "[toast] 支付异常。订单未支付");
                Assert.Null(Settings.Instance.User.ValidDate);
            }
            finally { WeChat.AnswerInstalled(false); host.Stop(); }
        }

        [Fact]
        public void PayWithoutAChoiceOrWithoutWeChatIsRefused()
        {
                        using var lines = new PhoneScreen();
            var host = AppDriver.StartSignedIn(_server);
            // AnswerInstalled is never called here, so WeChat counts as not installed.
            try
            {
                OpenServiceList(host);
                // Pressed before any row is chosen, which brings up the first alert; with a row
                // chosen, the missing WeChat brings up the second.
                TapPay(host);
                lines.WaitFor(host, "Alert: 提示 | 请先选择要付费的项目");
                SelectRow(host, 0);
                TapPay(host);
                lines.WaitFor(host, "Alert: 提示 | 无法跳转微信，请先安装微信");
                Assert.DoesNotContain(lines.Lines, l => l.StartsWith("WeChat: pay requested"));
            }
            finally { host.Stop(); }
        }
    }
}
