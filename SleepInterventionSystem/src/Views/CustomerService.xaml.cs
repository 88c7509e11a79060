/*
 * Xamarin.Forms page whose constructor only loads its XAML-declared layout.
 */
using Xamarin.Forms;

namespace SleepInterventionSystem.Views
{
    public partial class CustomerService : ContentPage
    {
        public CustomerService()
        {
            InitializeComponent();
        }
    }
}
