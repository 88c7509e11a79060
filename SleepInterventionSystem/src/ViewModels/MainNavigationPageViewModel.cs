/*
 * View model for the main navigation page; it only receives the injected notification service and
 * exposes it for binding.
 */
using SelreLix.Core.Services;
using Prism.Mvvm;

namespace SleepInterventionSystem.ViewModels
{
    public class MainNavigationPageViewModel : BindableBase
    {
        public INotifyService NotifyService { get; }

        public MainNavigationPageViewModel( INotifyService notifyService )
        {
            NotifyService = notifyService;
        }
    }
}
