/*
 * Code-behind for a XAML resource dictionary of styles, compiled at build time and loaded by
 * InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem.Views.Feedback
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public partial class Styles : Xamarin.Forms.ResourceDictionary
    {
        public Styles()
        {
            InitializeComponent();
        }
    }
}
