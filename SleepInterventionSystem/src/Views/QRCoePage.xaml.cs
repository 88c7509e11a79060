/*
 * Draws the view model user's QR code string into a ZXing barcode view at the view's current size.
 * The page hooks size changes, and on each one it either draws right away or, while the code is
 * still empty, waits for the user's QRCode property to change.
 */
using SleepInterventionSystem.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing.Common;

namespace SleepInterventionSystem.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QRCoePage : ContentPage
    {
        QRCoePageViewModel vm;

        public QRCoePage()
        {
            InitializeComponent();

            // InitializeComponent must run first so that the BindingContext set in XAML exists for
            // this cast.
            vm = (QRCoePageViewModel)BindingContext;

            // Drawing waits for layout, because the view's Width and Height, which
            // InitializeBarCode reads, have no real values in the constructor.
            SizeChanged += QRCodePage_SizeChanged;
        }

        private void QRCodePage_SizeChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(vm.User.QRCode))
            {
                vm.User.PropertyChanged += (sender1, e1) =>
                {
                    if (e1.PropertyName == nameof(vm.User.QRCode))
                    {
                        InitializeBarCode(vm.User.QRCode);
                    }
                };
            }
            else
            {
                InitializeBarCode(vm.User.QRCode);
            }
        }

        public void InitializeBarCode(string qrCode)
        {
            qrCodeView.BarcodeFormat = ZXing.BarcodeFormat.QR_CODE;
            qrCodeView.BarcodeValue = qrCode;
            // The encoded size follows the view's laid-out size, cut to whole numbers: a width of
            // 250.7 becomes 250.
            qrCodeView.BarcodeOptions = new EncodingOptions()
            {
                Width = (int)qrCodeView.Width,
                Height = (int)qrCodeView.Height
            };
        }
    }
}
