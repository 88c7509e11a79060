// Stand-in for the Syncfusion.SfRating.XForms package (not the package itself): SfRating and SfRatingSettings
// as Xamarin.Forms bindables with the properties the app's styles, XAML and code set.
using Xamarin.Forms;

namespace Syncfusion.SfRating.XForms
{
    public class SfRatingSettings : BindableObject
    {
        public static readonly BindableProperty RatedFillProperty =
            BindableProperty.Create(nameof(RatedFill), typeof(Color), typeof(SfRatingSettings), Color.Default);

        public static readonly BindableProperty RatedStrokeProperty =
            BindableProperty.Create(nameof(RatedStroke), typeof(Color), typeof(SfRatingSettings), Color.Default);

        public static readonly BindableProperty UnRatedStrokeWidthProperty =
            BindableProperty.Create(nameof(UnRatedStrokeWidth), typeof(double), typeof(SfRatingSettings), 1d);

        public Color RatedFill
        {
            get { return (Color)GetValue(RatedFillProperty); }
            set { SetValue(RatedFillProperty, value); }
        }

        public Color RatedStroke
        {
            get { return (Color)GetValue(RatedStrokeProperty); }
            set { SetValue(RatedStrokeProperty, value); }
        }

        public double UnRatedStrokeWidth
        {
            get { return (double)GetValue(UnRatedStrokeWidthProperty); }
            set { SetValue(UnRatedStrokeWidthProperty, value); }
        }
    }

    /// <summary>
    /// Holds the bound values only: nothing here draws the rating items or takes taps, unlike
    /// Syncfusion's control, which draws them and lets the user change Value unless ReadOnly is
    /// set.
    /// </summary>
    public class SfRating : View
    {
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(double), typeof(SfRating), 0d, BindingMode.TwoWay, coerceValue: CoerceValue);

        public static readonly BindableProperty ItemCountProperty =
            BindableProperty.Create(nameof(ItemCount), typeof(int), typeof(SfRating), 5);

        public static readonly BindableProperty ItemSizeProperty =
            BindableProperty.Create(nameof(ItemSize), typeof(double), typeof(SfRating), 50d);

        public static readonly BindableProperty ItemSpacingProperty =
            BindableProperty.Create(nameof(ItemSpacing), typeof(double), typeof(SfRating), 5d);

        public static readonly BindableProperty ReadOnlyProperty =
            BindableProperty.Create(nameof(ReadOnly), typeof(bool), typeof(SfRating), false);

        public static readonly BindableProperty RatingSettingsProperty =
            BindableProperty.Create(nameof(RatingSettings), typeof(SfRatingSettings), typeof(SfRating), null);

        /// <summary>The rating shown, from 0 to ItemCount.</summary>
        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public int ItemCount
        {
            get { return (int)GetValue(ItemCountProperty); }
            set { SetValue(ItemCountProperty, value); }
        }

        public double ItemSize
        {
            get { return (double)GetValue(ItemSizeProperty); }
            set { SetValue(ItemSizeProperty, value); }
        }

        public double ItemSpacing
        {
            get { return (double)GetValue(ItemSpacingProperty); }
            set { SetValue(ItemSpacingProperty, value); }
        }

        public bool ReadOnly
        {
            get { return (bool)GetValue(ReadOnlyProperty); }
            set { SetValue(ReadOnlyProperty, value); }
        }

        public SfRatingSettings RatingSettings
        {
            get { return (SfRatingSettings)GetValue(RatingSettingsProperty); }
            set { SetValue(RatingSettingsProperty, value); }
        }

        static object CoerceValue(BindableObject bindable, object value)
        {
            var rating = (SfRating)bindable;
            double v = (double)value;
            return v < 0 ? 0d : v > rating.ItemCount ? (double)rating.ItemCount : v;
        }
    }
}
