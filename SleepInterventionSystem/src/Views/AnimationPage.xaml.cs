/*
 * Code-behind that only loads the page's XAML layout; the page has no logic of its own.
 */
using Xamarin.Forms;

namespace SleepInterventionSystem.Views
{
    public partial class AnimationPage : ContentPage
    {
        public AnimationPage()
        {
            InitializeComponent();
        }
    }
}
