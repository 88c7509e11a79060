/*
 * Loads the user's usable exchange coupons the first time the page is opened. A loading dialog is
 * shown while WebAPIHelper.GetCoupons runs for the stored UUID. A non-empty Message in the
 * response is treated as failure and shown as a long toast. Otherwise the list is built from
 * Settings.Instance.User.Coupons rather than from the response itself, and an empty or unset list
 * then sets Description to the no-coupons text.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using SelreLix.Core.Services;
using Prism.Navigation;
using SleepInterventionSystem.Helpers;
using Acr.UserDialogs;
using SleepInterventionSystem.Models;

namespace SleepInterventionSystem.ViewModels
{
    public class CouponPageViewModel : ViewModelBase
    {
        private IEnumerable<Coupon> _coupons;
        public IEnumerable<Coupon> Coupons
        {
            get { return _coupons; }
            set { SetProperty(ref _coupons, value); }
        }

        private string description;


        public string Description
        {
            get { return description; }
            set { SetProperty(ref description, value); }
        }

        INotifyService _notifyService;
        IUserDialogs userDialogs;

        public CouponPageViewModel(INotifyService notifyService, IUserDialogs userDialogs, INavigationService navigationService) : base(navigationService)
        {
            Title = "我的券码";
            _notifyService = notifyService;
            this.userDialogs = userDialogs;
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Only a fresh (New) navigation fetches, so coming back to this page keeps the list it
            // already has.
            if (parameters.GetNavigationMode() == Prism.Navigation.NavigationMode.New)
            {
                userDialogs.ShowLoading("获取优惠券中");
                WebAPIResponse response = await WebAPIHelper.GetCoupons(Settings.Instance.UUID);
                if (response != null)
                {
                    if (!string.IsNullOrEmpty(response.Message))
                    {
                        _notifyService.Long("获取优惠券信息失败。" + response.Message);
                    }
                    else
                    {
                        // Deferred query that keeps Exchange coupons that are unused and whose
                        // ValidDate is now or later, ordered by validDate ascending; Count() below
                        // runs it again.
                        Coupons = Settings.Instance.User.Coupons
                            .Where(c => c.couponType == CouponType.Exchange && !c.IsUsed && c.ValidDate >= DateTime.Now)
                            .OrderBy(c => c.validDate);
                    }
                    userDialogs.HideLoading();
                     // Also reached after a failed fetch, when Coupons was never set, so an error
                     // leaves the no-coupons text as well.
                     if(Coupons==null || Coupons.Count()==0)
                     {
                        Description = "账户中没有任何可用优惠券";
                     }

                }
            }
        }
    }
}
