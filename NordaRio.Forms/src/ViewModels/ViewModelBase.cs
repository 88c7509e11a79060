/*
 * Base view model that gives pages a bindable title and the navigation service injected through
 * the constructor; SetProperty raises change notification only when the title actually changes.
 */
using Prism.Mvvm;
using Prism.Navigation;

namespace NordaRio.Forms.ViewModels
{
    public class ViewModelBase : BindableBase
    {
        private string _title;

        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        public INavigationService NavigationService { get; }

        public ViewModelBase(INavigationService navigationService)
        {
            NavigationService = navigationService;
        }
    }
}
