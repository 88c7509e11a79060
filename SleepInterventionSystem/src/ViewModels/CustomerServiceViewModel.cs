/*
 * View model for the contact page; the constructor only hands navigation to the base class and
 * sets the title, and it does not keep the notify service.
 */
using SelreLix.Core.Services;
using Prism.Navigation;
using SleepInterventionSystem.Helpers;
using Syncfusion.XForms.Buttons;

namespace SleepInterventionSystem.ViewModels
{
    public class CustomerServiceViewModel : ViewModelBase
    {


        public CustomerServiceViewModel(INotifyService notifyService, INavigationService navigationService)
            : base(navigationService)
        {
            this.Title = "联系我们";


        }
    }
}
