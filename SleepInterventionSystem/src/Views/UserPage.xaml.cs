/*
 * Code-behind for a compiled XAML page that takes its view model from the binding context and
 * subscribes to its property changes.
 */
using System.ComponentModel;
using SleepInterventionSystem.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserPage : ContentPage
    {
        UserPageViewModel _vm;
        public UserPage()
        {
            InitializeComponent();
            // This runs after InitializeComponent, so it sees whatever binding context page setup
            // assigned.
            _vm = BindingContext as UserPageViewModel;
            _vm.PropertyChanged += _vm_PropertyChanged;
        }

        private void _vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }
    }
}
