/*
 * Code-behind for a compiled-XAML Xamarin.Forms page whose constructor only builds the layout
 * declared in its markup.
 */
using SelreLix.Xamarin.Controls;
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FeedbackPage : ContentPage
    {
        public FeedbackPage()
        {
            InitializeComponent();
        }
    }
}
