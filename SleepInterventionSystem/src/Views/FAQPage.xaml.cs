/*
 * Code-behind for a compiled-XAML Xamarin.Forms page that adds no behavior beyond loading its
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FAQPage : ContentPage
    {
        public FAQPage()
        {
            InitializeComponent();
        }
    }
}
