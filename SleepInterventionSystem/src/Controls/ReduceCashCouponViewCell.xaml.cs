/*
 * Coupon row for the cash-reduction type. It makes the same element updates as the exchange row
 * with its own enabled color, but its button marks the coupon used locally without any web call.
 */
using System;
using FFImageLoading.Transformations;
using SleepInterventionSystem.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ReduceCashCouponViewCell : CouponViewCellBase
    {
        public ReduceCashCouponViewCell()
        {
            InitializeComponent();
            CouponViewCellBase.COLOR_ENABLE = Color.FromHex("#ff8000");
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

        protected override void Button_Clicked(object sender, EventArgs e)
        {
            // The null-conditional makes a click before a Coupon is bound do nothing.
            _coupon?.Use();
        }
    }
}
