/*
 * Stateless view model for the tabbed main page. Its navigation callbacks are empty virtual hooks
 * that subclasses can override to react when the tabs are entered or left.
 */
using Acr.UserDialogs;
using Prism.Mvvm;
using Prism.Navigation;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;

namespace SleepInterventionSystem.ViewModels
{
    public class MainPrismTabbedPageViewModel : BindableBase, INavigationAware, INavigatedAware
    {
        public MainPrismTabbedPageViewModel()
        {
        }

        public virtual void OnNavigatedTo( INavigationParameters parameters ) { }

        public virtual void OnNavigatedFrom( INavigationParameters parameters ) { }
    }
}
