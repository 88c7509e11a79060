/*
 * Code-behind for a Xamarin.Forms page whose layout comes entirely from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterMobilePhonePage : ContentPage
    {
        public RegisterMobilePhonePage()
        {
            // Loads the XAML-defined controls, which must happen before any named element is
            // accessed.
            InitializeComponent();
        }
    }
}
