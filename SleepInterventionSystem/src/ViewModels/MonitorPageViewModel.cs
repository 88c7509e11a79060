/*
 * Empty, stateless view model for the monitor page.
 */
using Prism.Mvvm;

namespace SleepInterventionSystem.ViewModels
{
    public class MonitorPageViewModel : BindableBase
    {
        public MonitorPageViewModel()
        {
        }
    }
}
