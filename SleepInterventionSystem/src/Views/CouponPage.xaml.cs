/*
 * Sizes a coupon list to the page width and picks a cell layout for each coupon: the page resets
 * the row size whenever its size changes, and the selector maps each coupon type to one of two
 * prebuilt templates.
 */
using System;
using SleepInterventionSystem.Controls;
using SleepInterventionSystem.Models;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CouponPage : ContentPage
    {
        public CouponPage()
        {
            InitializeComponent();

            // Width is unknown until layout, so the row size is computed when the page size
            // changes rather than here.
            SizeChanged += CouponPage_SizeChanged;
        }

        private void CouponPage_SizeChanged(object sender, EventArgs e)
        {
            // Keeps a 216:676 ratio of row size to page width; a 338-wide page gives 108-unit
            // rows.
            ListViewCoupon.ItemSize = Width * 216d / 676d;
        }

        private void ListViewCoupon_Loaded(object sender, ListViewLoadedEventArgs e)
        {
            // 刷新所有items
            ListViewCoupon.RefreshListViewItem(-1, -1, false);
        }
    }

    public class CouponTemplateSelector : DataTemplateSelector
    {
        private readonly DataTemplate _reduceCashDataTemplate;
        private readonly DataTemplate _exchangeDataTemplate;

        /// <summary>
        /// Each template is built once here, and the same instance is returned for every matching
        /// item.
        /// </summary>
        public CouponTemplateSelector()
        {
            _reduceCashDataTemplate = new DataTemplate(typeof(ReduceCashCouponViewCell));
            _exchangeDataTemplate = new DataTemplate(typeof(ExchangeCouponViewCell));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is Coupon coupon)
            {
                switch (coupon.couponType)
                {
                    case CouponType.ReduceCash:
                        return _reduceCashDataTemplate;
                    case CouponType.Exchange:
                        return _exchangeDataTemplate;
                    default:
                        break;
                }
            }
            // Items that are not Coupon, or that have any other coupon type, get null.
            return default;
        }
    }
}
