/*
 * Code-behind for a page whose button click asks the view model for a verification code. The view
 * model is read once from the binding context, and a click only proceeds when the view model
 * allows a request.
 */
using Prism.Ioc;
using SleepInterventionSystem.Controls;
using SleepInterventionSystem.ViewModels;
using Syncfusion.XForms.Buttons;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BindNewMobilePhonePage : ContentPage {
        BindNewMobilePhonePageViewModel vm;
        public BindNewMobilePhonePage() {
            InitializeComponent();
            // Read after InitializeComponent, so it picks up whatever binding context the page
            // markup assigned.
            vm = (BindNewMobilePhonePageViewModel)BindingContext;
        }

        void TrackingButton_Clicked(object sender, EventArgs e) {
            // Both the sender type and CanRequestVCode must pass; otherwise the click does nothing
            // and no tracking starts.
            if ( sender is TrackingButton trackingButton&&vm.CanRequestVCode()) {
                trackingButton.StartTracking();
                vm.RequestVCodeCommand.Execute(null);
            }
        }
    }
}
