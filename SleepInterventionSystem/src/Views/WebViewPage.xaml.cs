/*
 * Page that AboutPageViewModel navigates to; it only loads its XAML.
 */
using Xamarin.Essentials;
using Xamarin.Forms;

using Prism.Navigation;

namespace SleepInterventionSystem.Views
{
    public partial class WebViewPage : ContentPage
	{
		public WebViewPage()
		{
			InitializeComponent();
		}
	}
}
