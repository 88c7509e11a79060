/*
 * Base view for one coupon row. It tracks the Coupon in its BindingContext and derives the icon,
 * button image, background, text color and enabled state from whether the coupon is used or
 * expired, storing them in bindable properties. Subclasses override Update to call the base and
 * copy these values onto their own elements. Update runs when the context becomes a Coupon and
 * again on each isUsed notification.
 */
using System.ComponentModel;
using SleepInterventionSystem.Models;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace SleepInterventionSystem.Controls
{
    public class CouponViewCellBase : ContentView
    {
        /// <summary>
        /// Not readonly: subclass constructors assign it, and because it is static one value is
        /// shared by every cell of every subclass.
        /// </summary>
        public static Color COLOR_ENABLE;
        public static readonly Color COLOR_DISABLED = Color.FromHex("#8e8e8e");

        /// <summary>
        /// The coupon currently subscribed to, kept so its PropertyChanged handler can be detached
        /// when the binding context changes.
        /// </summary>
        protected Coupon _coupon;

        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(propertyName: nameof(TextColor),
            returnType: typeof(Color),
            declaringType: typeof(ExchangeCouponViewCell),
            defaultValue: null,
            propertyChanged: null);
        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public static readonly BindableProperty IconProperty = BindableProperty.Create(
            propertyName: nameof(Icon),
            returnType: typeof(ImageSource),
            declaringType: typeof(CouponViewCellBase),
            defaultValue: null,
            propertyChanged: null);

        public ImageSource Icon
        {
            get => (ImageSource)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public static readonly BindableProperty BackgroundProperty = BindableProperty.Create(
            propertyName: nameof(Background),
            returnType: typeof(ImageSource),
            declaringType: typeof(CouponViewCellBase),
            defaultValue: null,
            propertyChanged: null);

        public ImageSource Background
        {
            get => (ImageSource)GetValue(BackgroundProperty);
            set => SetValue(BackgroundProperty, value);
        }

        public static readonly BindableProperty ImageButtonProperty = BindableProperty.Create(
            propertyName: nameof(ImageButton),
            returnType: typeof(ImageSource),
            declaringType: typeof(CouponViewCellBase),
            defaultValue: null,
            propertyChanged: null);

        public ImageSource ImageButton
        {
            get => (ImageSource)GetValue(ImageButtonProperty);
            set => SetValue(ImageButtonProperty, value);
        }

        public CouponViewCellBase()
        {
            this.BindingContextChanged += CouponViewCellBase_BindingContextChanged;
        }

        private void CouponViewCellBase_BindingContextChanged(object sender, System.EventArgs e)
        {
            // Unhooks the previous coupon first, so a reused cell stops reacting to a coupon it no
            // longer shows.
            if (_coupon != null)
            {
                _coupon.PropertyChanged -= Coupon_PropertyChanged;
            }

            // A null or non-Coupon context leaves _coupon null, so nothing is updated or
            // subscribed and the current visual values stay as they were.
            _coupon = this.BindingContext as Coupon;

            if (_coupon != null)
            {
                this.Update();
                _coupon.PropertyChanged += Coupon_PropertyChanged;
            }
        }

        private void Coupon_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a notification named exactly "isUsed" refreshes the cell; changes to other
            // properties, ValidDate included, do not.
            if (e.PropertyName == "isUsed")
            {
                this.Update();
            }
        }

        protected virtual void Update()
        {
            if (_coupon != null)
            {
                // Date drops the time of day, so a coupon whose ValidDate is today's midnight
                // still counts as valid.
                var today = System.DateTime.Now.Date;

                // Used is checked before expiry, so a coupon that is both used and expired gets
                // the used images.
                if (_coupon.IsUsed)
                {
                    this.Icon = ImageSource.FromFile("CouponPage_Icon_Used");
                    this.ImageButton = ImageSource.FromFile("CouponPage_Button_Disabled");

                    this.IsEnabled = false;
                    this.TextColor = COLOR_DISABLED;
                    this.Background = ImageSource.FromFile("CouponPage_Item_Background_Disabled");
                }
                else if (_coupon.ValidDate >= today)
                {
                    // Example: on day 10, a ValidDate of day 11 at midnight differs by exactly one
                    // day and gets the deadline icon; day 12 gives two days and clears the icon.
                    if (_coupon.ValidDate.Subtract(today) <= System.TimeSpan.FromDays(1))
                    {
                        this.Icon = ImageSource.FromFile($"CouponPage_Icon_Deadline_{_coupon.couponType}");
                    }
                    else
                    {
                        this.Icon = null;
                    }

                    // The button and background file names follow the value of couponType.
                    var imageName = $"CouponPage_Button_{_coupon.couponType}";

                    this.ImageButton = ImageSource.FromFile(imageName);

                    this.IsEnabled = true;
                    this.TextColor = COLOR_ENABLE;
                    this.Background = ImageSource.FromFile($"CouponPage_Item_Background_{_coupon.couponType}");
                }
                else
                {
                    this.Icon = ImageSource.FromFile("CouponPage_Icon_Expired");
                    this.ImageButton = ImageSource.FromFile("CouponPage_Button_Disabled");

                    this.IsEnabled = false;
                    this.TextColor = COLOR_DISABLED;
                    this.Background = ImageSource.FromFile("CouponPage_Item_Background_Disabled");
                }
            }
        }

        /// <summary>
        /// Does nothing here; subclasses override it to act on the coupon.
        /// </summary>
        protected virtual void Button_Clicked(object sender, System.EventArgs e)
        {
        }
    }
}
