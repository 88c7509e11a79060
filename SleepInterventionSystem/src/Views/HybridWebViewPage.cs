/***********************************************

*Source Name:HybridWebViewPage.cs

*Description:HybridWebViewPage 混合Web视图页面

*Extended attributes: base class:ContentPage

*Code rule attribute:ClassName:HybridWebViewPage

***********************************************/
using Xamarin.Forms;

namespace SleepInterventionSystem.Views
{
    public partial class HybridWebViewPage : ContentPage
    {
        /// <summary>
        /// HybridWebViewPage Construct
        /// </summary>
        public HybridWebViewPage()
        {
            // Loads the XAML markup, which creates the web view and sets the title, source and
            // action command bindings against the autowired Prism view model.
            InitializeComponent();
        }
    }
}
