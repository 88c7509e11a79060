/*
 * Code-behind page that loads its compiled XAML, then on iOS turns off ShowFootLine on
 * itemUserName and hides itemValidDate.
 */
using Prism.Common;
using Prism.Ioc;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditUserInfoPage : ContentPage
    {
        public EditUserInfoPage()
        {
            InitializeComponent();
            
            // The named controls exist only after InitializeComponent, so this platform check must
            // come after it.
            if (Device.RuntimePlatform == Device.iOS) 
            {
                itemUserName.ShowFootLine = false;
                itemValidDate.IsVisible = false;
            }
           
        }
    }
}
