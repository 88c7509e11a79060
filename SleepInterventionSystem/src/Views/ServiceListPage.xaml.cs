/*
 * Code-behind for the service list page: it shows the user's photo or a default image, shows a
 * busy indicator and blocks input while the view model reports a payment in progress, and keeps
 * frames rounded as they resize.
 */
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using SleepInterventionSystem.ViewModels;
using System;
using System.ComponentModel;
using Xamarin.Forms;

namespace SleepInterventionSystem.Views
{
    public partial class ServiceListPage : ContentPage
    {
        ServiceListPageViewModel _vm;

        public ServiceListPage()
        {
            InitializeComponent();

            (ImageUser.Transformations[0] as CircleTransformation).BorderSize = App.ScreenService.PX["10"];

            // The `as` cast yields null if the binding context is another type, and the next line
            // would then throw.
            _vm = BindingContext as ServiceListPageViewModel;
            _vm.PropertyChanged += _vm_PropertyChanged;

            if (string.IsNullOrEmpty(_vm.Settings.User.UserLogo))
            {
                ImageUser.Source = ImageSource.FromFile("UserPage_User_Photo_Default");
            }
            else
            {
                // The logo string must be an absolute URI, or the Uri constructor throws.
                ImageUser.Source = ImageSource.FromUri(new Uri(_vm.Settings.User.UserLogo));
            }
        }

        private void _vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsPaying changes are handled, and other properties are ignored.
            if (e.PropertyName == nameof(_vm.IsPaying))
            {
                busyIndicator.IsVisible = _vm.IsPaying;
                (ButtonPay.IsEnabled, ListViewService.IsEnabled) = (!_vm.IsPaying, !_vm.IsPaying);
            }
        }

        private void frame_SizeChanged(object sender, EventArgs e)
        {
            if (sender is Frame frame)
            {
                // Zero sizes seen during early layout passes are skipped.
                if (frame.Width > 0 && frame.Height > 0)
                {
                    // The radius is half the longer side, so a 120×80 frame gets 60.
                    frame.CornerRadius = (float)(frame.Width > frame.Height ? frame.Width / 2 : frame.Height / 2);
                }
            }
        }
    }
}
