/*
 * Coupon row that copies the base class's computed images, color and enabled state onto its XAML
 * elements, and redeems the coupon through the web API when its button is clicked.
 */
using System;
using FFImageLoading.Transformations;
using SelreLix.Core.Services;
using Prism;
using Prism.Ioc;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Models;
using Prism.Common;

namespace SleepInterventionSystem.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ExchangeCouponViewCell : CouponViewCellBase
    {
        public ExchangeCouponViewCell()
        {
            InitializeComponent ();
            // Sets the shared enabled text color that every coupon cell's Update applies.
            CouponViewCellBase.COLOR_ENABLE = Color.FromHex("#007AFF");
        }

        protected override void Update()
        {
            base.Update();

            ImageIcon.Source = this.Icon;
            ButtonUse.Source = this.ImageButton;
            ButtonUse.IsEnabled = this.IsEnabled;

            LabelFreeDays.TextColor = Label1.TextColor = Label2.TextColor = LabelMemo.TextColor = LabelValidDate.TextColor = this.TextColor;

            ImageBackground.Source = this.Background;
        }

        protected override async void Button_Clicked(object sender, EventArgs e)
        {
            var ctx = this.BindingContext;
            if (ctx is Coupon coupon)
            {
                if (coupon.CanUse())
                {
                    var response = await WebAPIHelper.UseCoupon(coupon.couponCode);

                    // A non-empty Message is treated as failure and shown to the user, and the
                    // coupon stays unused locally.
                    if (!string.IsNullOrEmpty(response.Message))
                    {
                        Prism.PrismApplicationBase.Current.Container.Resolve<INotifyService>().Long("使用优惠券失败。" + response.Message);
                    }
                    else
                    {
                        // The coupon is marked used only after the server call returns no message;
                        // the user info is fetched afterwards.
                        coupon.Use();

                        // 更新用户信息
                        await WebAPIHelper.GetUserInfo();
                    }
                }
            }
        }
    }
}
