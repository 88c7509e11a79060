/*
 * View model with no state or commands of its own; it only passes the navigation service to
 * ViewModelBase.
 */
using Prism.Navigation;

namespace SleepInterventionSystem.ViewModels
{
    public class AnimationPageViewModel : ViewModelBase
    {
        public AnimationPageViewModel(INavigationService navigationService) : base(navigationService)
        {
        }
    }
}
