/*
 * A Xamarin.Forms page whose layout comes from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SimpleQAPage : ContentPage
    {
        public SimpleQAPage()
        {
            // Builds the XAML-defined content; named elements stay unset until this runs.
            InitializeComponent();
        }
    }
}
