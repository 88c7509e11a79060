/*
 * Makes a content view's height follow an image's aspect ratio. Setting ImageToSize asks the
 * platform IImageSizer for that image's size, stores height divided by width, and invalidates the
 * measure. OnMeasure then returns the offered width with a height scaled by that ratio, and
 * measures normally until a ratio exists.
 */
using Xamarin.Forms;

namespace SleepInterventionSystem.Controls
{
    /// <summary>
    /// 按 ImageToSize 指定图片的宽高比设置自身高度（图片尺寸由平台的 IImageSizer 提供）
    /// </summary>
    public class AspectRatioContainer : ContentView
    {
        public static readonly BindableProperty ImageToSizeProperty = BindableProperty.Create(nameof(ImageToSize), typeof(string), typeof(AspectRatioContainer), null, propertyChanged: OnImageToSizeChanged);

        public string ImageToSize
        {
            get => (string)GetValue(ImageToSizeProperty);
            set => SetValue(ImageToSizeProperty, value);
        }

        private double aspectRatio;

        private static async void OnImageToSizeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var container = (AspectRatioContainer)bindable;
            var imageSizer = DependencyService.Get<IImageSizer>();
            if (imageSizer == null || string.IsNullOrEmpty(newValue as string))
                return;
            var size = await imageSizer.GetSizeForImage((string)newValue);
            // A zero width is skipped to avoid dividing by zero, so any earlier ratio stays in
            // use.
            if (size.Width > 0)
            {
                // For example, a 400 by 300 image gives 0.75, so a 200-wide constraint measures
                // 150 high.
                container.aspectRatio = (double)size.Height / size.Width;
                container.InvalidateMeasure();
            }
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            // An unbounded width would give an infinite height, so that case falls back to normal
            // measuring.
            if (aspectRatio > 0 && !double.IsInfinity(widthConstraint))
                return new SizeRequest(new Size(widthConstraint, widthConstraint * aspectRatio));
            return base.OnMeasure(widthConstraint, heightConstraint);
        }
    }
}
