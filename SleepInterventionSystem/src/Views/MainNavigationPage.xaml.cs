/*
 * Back-button handling makes exiting from the root page take two presses within two seconds. The
 * first press shows a notice. The second stops sleep control and destroys every stacked page's
 * view model, including tab children, before default handling.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainNavigationPage : NavigationPage
    {
        public MainNavigationPage() => InitializeComponent();

        DateTime _lastTimePressBackButton = DateTime.MinValue;
        protected override bool OnBackButtonPressed()
        {
            // This runs only when exactly one page is on the stack; deeper stacks go straight to
            // the default pop.
            if (Navigation.NavigationStack.Count > 0 && Navigation.NavigationStack.Count <= 1)
            {
                // Starting at MinValue makes the first press always count as stale.
                if (DateTime.Now.Subtract(_lastTimePressBackButton) > TimeSpan.FromSeconds(2))
                {
                    (BindingContext as ViewModels.MainNavigationPageViewModel).NotifyService.Long("再按一次退出e睡眠");
                    _lastTimePressBackButton = DateTime.Now;
                    // Returning true consumes the press, so the app stays open.
                    return true;
                }
                // Waiting finishes the stop before view models are destroyed.
                InterventionPage.SleepControl?.Stop().Wait();
                foreach (var item in Navigation.NavigationStack)
                {
                    if (item is TabbedPage tab)
                    {
                        foreach (var page in tab.Children)
                            (page.BindingContext as ViewModels.NavigationBindableBase)?.Destroy();
                    }
                    else(item.BindingContext as ViewModels.NavigationBindableBase)?.Destroy();
                }
            }
            return base.OnBackButtonPressed();
        }
    }
}
