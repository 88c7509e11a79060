/*
 * Gates the verification-code button on the page's view model, which, when a request is allowed,
 * runs the request command after the button starts tracking.
 */
using SleepInterventionSystem.Controls;
using SleepInterventionSystem.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BindMobilePhonePage : ContentPage
    {
        BindMobilePhonePageViewModel vm;
        public BindMobilePhonePage()
        {
            InitializeComponent();
            // Must follow InitializeComponent, where markup can set BindingContext; another type
            // makes this cast throw.
            vm = (BindMobilePhonePageViewModel)BindingContext;
        }

        void TrackingButton_Clicked(object sender, EventArgs e)
        {
            if (sender is TrackingButton button)
            {
                // A disallowed request leaves the button untouched.
                if (vm.CanRequestVCode())
                {
                    button.StartTracking();
                    vm.RequestVCodeCommand.Execute(null);
                }
                
            }
        }
    }
}
