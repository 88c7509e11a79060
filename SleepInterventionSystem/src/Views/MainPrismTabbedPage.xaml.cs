/*
 * Relays tab switches to the tabs' view models: the old tab's ActiveAwareViewModelBase gets
 * OnNavigatedFrom, the new one gets OnNavigatedTo, both with null parameters, and a "Tab"
 * navigation parameter picks the tab to show.
 */
using SleepInterventionSystem.ViewModels;
using Prism.Navigation;
using System;
using System.Linq;
using Xamarin.Forms;

namespace SleepInterventionSystem.Views
{
	public partial class MainPrismTabbedPage : TabbedPage, INavigationAware
	{
		/// <summary>
		/// Tab shown before the latest switch; null at first, so the first switch notifies only the
		/// new tab.
		/// </summary>
		Xamarin.Forms.Page _prevPage;
		public MainPrismTabbedPage()
		{
			InitializeComponent();

			NavigationPage.SetBackButtonTitle(this, string.Empty);
			CurrentPageChanged += MainPrismTabbedPage_CurrentPageChanged;
		}

		private void MainPrismTabbedPage_CurrentPageChanged(object sender, EventArgs e)
		{
			var vm = _prevPage?.BindingContext as ActiveAwareViewModelBase;
			vm?.OnNavigatedFrom(null);

			vm = CurrentPage?.BindingContext as ActiveAwareViewModelBase;
			vm?.OnNavigatedTo(null);
			_prevPage = CurrentPage;
		}

		public void OnNavigatedFrom(INavigationParameters parameters)
		{
		}

		public void OnNavigatedTo(INavigationParameters parameters)
		{
			//TAB 跳转
			if (parameters.TryGetValue("Tab", out string tabName))
			{
				// Substring match on the full type name; the first matching child wins.
				CurrentPage = Children.FirstOrDefault(c => c.GetType().ToString().Contains(tabName));
			}
		}
	}
}
