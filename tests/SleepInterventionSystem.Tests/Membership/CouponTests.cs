/*
 * Each test signs up a new account on the shared BackendServer, seeds coupons through the server's
 * test endpoint, starts the app signed in, and opens the coupon page from the user tab.
 * OpenCoupons waits until the view model has either a list or a description, because an empty
 * result shows up only as the description. TapUse waits for the row bound to a given coupon and
 * taps its image button. The tests cover using an exchange coupon, filtering out unusable coupons,
 * and a coupon used through the app's own session just before the tap.
 */
using System;
using System.Linq;
using SleepInterventionSystem.Controls;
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
    /// <summary>我的券码 (CouponPage) from the user tab: the user's coupons from the server, using an exchange coupon.</summary>
    [Collection("App")]
    public sealed class CouponTests : IClassFixture<BackendServer>
    {
        private readonly BackendServer _server;

        public CouponTests(BackendServer server) { _server = server; }

        private static CouponPageViewModel OpenCoupons(AndroidHost.Host host)
        {
            host.Run(host.UserTab().GetCouponsCommand, until: () => host.CurrentPage is CouponPage);
            var vm = host.ViewModel<CouponPageViewModel>();
            // Once the server has answered, one of the two is set: Coupons when there is a list,
            // Description when nothing is usable.
            Assert.True(host.RunUntil(() => vm.Coupons != null || vm.Description != null, AppDriver.Timeout), "the coupons did not come");
            return vm;
        }

        private static void TapUse(AndroidHost.Host host, Coupon coupon)
        {
            ExchangeCouponViewCell cell = null;
            // The predicate assigns cell, so the loop ends as soon as the cell bound to this exact
            // coupon has been rendered.
            Assert.True(host.RunUntil(() => (cell = host.CurrentPage.Find<ExchangeCouponViewCell>().SingleOrDefault(c => c.BindingContext == coupon)) != null, AppDriver.Timeout), "no coupon row");
            host.Tap(cell.Find<ImageButton>().Single());
        }

        [Fact]
        public void ExchangeCouponIsListedAndUsedForMembershipDays()
        {
            var account = AppDriver.SignUp(_server);
            // type=2 with days=30 gives an exchange coupon worth 30 membership days; the code it
            // returns is compared with the listed coupon.
            var code = account.Client.Call($"/test/addCoupon?uuid={account.Uuid}&type=2&days=30&validDays=5").GetProperty("data").GetProperty("couponCode").GetString();
            var host = AppDriver.StartSignedIn(_server, account);
            try
            {
                var vm = OpenCoupons(host);
                var coupon = Assert.Single(vm.Coupons);
                Assert.Equal(code, coupon.couponCode);
                // A new account has no membership date until the coupon is used.
                Assert.Null(Settings.Instance.User.ValidDate);

                TapUse(host, coupon);
                Assert.True(host.RunUntil(() => Settings.Instance.User.ValidDate != null, AppDriver.Timeout), "the membership date was not refreshed");
                // The new date is today plus the coupon's 30 days, in yyyy-MM-dd form.
                Assert.Equal(DateTime.Today.AddDays(30).ToString("yyyy-MM-dd"), Settings.Instance.User.ValidDate);
                Assert.True(coupon.IsUsed);
                // The server now counts the membership: login/checkFree answers 1.
                Assert.Equal(1, _server.CallInAppSession("/cloud-app-springboot/login/checkFree").GetProperty("code").GetInt32());
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void OnlyUnusedUnexpiredExchangeCouponsAreListed()
        {
            var account = AppDriver.SignUp(_server);
            // Three coupons that must not be listed: a type 1 coupon with a fee, an exchange
            // coupon with validDays=-1, and one already used through the account's own client.
            account.Client.Call($"/test/addCoupon?uuid={account.Uuid}&type=1&fee=10&validDays=5");
            account.Client.Call($"/test/addCoupon?uuid={account.Uuid}&type=2&days=30&validDays=-1");
            var used = account.Client.Call($"/test/addCoupon?uuid={account.Uuid}&type=2&days=30&validDays=5").GetProperty("data").GetProperty("couponCode").GetString();
            account.Client.Call("/cloud-app-springboot/coupon/useCoupon?couponCode=" + used);
            var host = AppDriver.StartSignedIn(_server, account);
            try
            {
                var vm = OpenCoupons(host);
                // Settings holds all three coupons from the server while the page's list stays
                // empty, which shows the app does the filtering.
                Assert.True(host.RunUntil(() => Settings.Instance.User?.Coupons?.Count == 3 && vm.Description != null, AppDriver.Timeout), "coupons not loaded");
                Assert.Empty(vm.Coupons);
                Assert.Equal("账户中没有任何可用优惠券", vm.Description);
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void CouponUsedElsewhereMeanwhileIsRefused()
        {
            var account = AppDriver.SignUp(_server);
            var code = account.Client.Call($"/test/addCoupon?uuid={account.Uuid}&type=2&days=30&validDays=5").GetProperty("data").GetProperty("couponCode").GetString();
            using var lines = new PhoneScreen();
            var host = AppDriver.StartSignedIn(_server, account);
            try
            {
                var vm = OpenCoupons(host);
                var coupon = Assert.Single(vm.Coupons);
                // Uses the coupon through the app's own session before the tap; code 1 shows the
                // server accepted this first use.
                Assert.Equal(1, _server.CallInAppSession("/cloud-app-springboot/coupon/useCoupon?couponCode=" + code).GetProperty("code").GetInt32());
                // Kept so the test can show that the refused use leaves the membership date as it
                // was.
                var validDate = Settings.Instance.User.ValidDate;

                TapUse(host, coupon);
                // The server refuses the second use, the app shows the refusal as a toast, and the
                // coupon stays unused.
                lines.WaitFor(host, "[toast] 使用优惠券失败。优惠券已使用");
                Assert.False(coupon.IsUsed);
                Assert.Equal(validDate, Settings.Instance.User.ValidDate);
            }
            finally { host.Stop(); }
        }
    }
}
