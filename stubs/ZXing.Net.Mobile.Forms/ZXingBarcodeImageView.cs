// Stand-in for the ZXing.Net.Mobile.Forms package (not the package itself): ZXingBarcodeImageView as a
// Xamarin.Forms Image whose Source is its BarcodeValue encoded with the real ZXing.Net in BarcodeFormat at the
// size of BarcodeOptions (a PNG made with SkiaSharp), made anew whenever one of the three changes.
using System.IO;
using SkiaSharp;
using Xamarin.Forms;
using ZXing.Common;

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingBarcodeImageView : Image
    {
        public static readonly BindableProperty BarcodeFormatProperty =
            BindableProperty.Create(nameof(BarcodeFormat), typeof(BarcodeFormat), typeof(ZXingBarcodeImageView), BarcodeFormat.QR_CODE, propertyChanged: OnBarcodeChanged);

        public static readonly BindableProperty BarcodeValueProperty =
            BindableProperty.Create(nameof(BarcodeValue), typeof(string), typeof(ZXingBarcodeImageView), null, propertyChanged: OnBarcodeChanged);

        public static readonly BindableProperty BarcodeOptionsProperty =
            BindableProperty.Create(nameof(BarcodeOptions), typeof(EncodingOptions), typeof(ZXingBarcodeImageView), null, propertyChanged: OnBarcodeChanged);

        public BarcodeFormat BarcodeFormat
        {
            get { return (BarcodeFormat)GetValue(BarcodeFormatProperty); }
            set { SetValue(BarcodeFormatProperty, value); }
        }

        public string BarcodeValue
        {
            get { return (string)GetValue(BarcodeValueProperty); }
            set { SetValue(BarcodeValueProperty, value); }
        }

        public EncodingOptions BarcodeOptions
        {
            get { return (EncodingOptions)GetValue(BarcodeOptionsProperty); }
            set { SetValue(BarcodeOptionsProperty, value); }
        }

        static void OnBarcodeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((ZXingBarcodeImageView)bindable).Regenerate();
        }

        void Regenerate()
        {
            if (string.IsNullOrEmpty(BarcodeValue))
            {
                Source = null;
                return;
            }
            var options = new EncodingOptions();
            if (BarcodeOptions != null)
            {
                foreach (var hint in BarcodeOptions.Hints)
                    options.Hints[hint.Key] = hint.Value;
            }
            // A size not yet known (a view not laid out gives -1) encodes at the code's own size.
            if (options.Width < 0)
                options.Width = 0;
            if (options.Height < 0)
                options.Height = 0;

            var writer = new BarcodeWriterPixelData { Format = BarcodeFormat, Options = options };
            var pixelData = writer.Write(BarcodeValue);

            byte[] png;
            using (var bitmap = new SKBitmap(new SKImageInfo(pixelData.Width, pixelData.Height, SKColorType.Bgra8888, SKAlphaType.Premul)))
            {
                System.Runtime.InteropServices.Marshal.Copy(pixelData.Pixels, 0, bitmap.GetPixels(), pixelData.Pixels.Length);
                using (var image = SKImage.FromBitmap(bitmap))
                using (var data = image.Encode(SKEncodedImageFormat.Png, 100))
                {
                    png = data.ToArray();
                }
            }
            Source = ImageSource.FromStream(() => new MemoryStream(png));
        }
    }
}
