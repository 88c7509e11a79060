/*
 * Builds the plan details page and gives its XAML a platform screen service, set to a design
 * width, through a page resource.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SleepInterventionSystem.ViewModels;
using SleepInterventionSystem.Converters;
using SelreLix.Xamarin.Device;

namespace SleepInterventionSystem.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlanDetailsPage : ContentPage
    {
        public PlanDetailsPage()
        {
            var ss = DependencyService.Get<IScreenService>();
            ss.DesignWidth = 828;
            // Added before InitializeComponent so the markup can find "ss1" when it loads.
            this.Resources.Add("ss1", ss);
            InitializeComponent();
        }
    }
}
