/*
 * Backs a page that shows web content: it takes a title and an address from navigation parameters,
 * fills in the user's UUID, and closes the page when the page's command runs.
 */
using Prism.Navigation;
using SleepInterventionSystem.Helpers;
using System.Windows.Input;
using Xamarin.Forms;

namespace SleepInterventionSystem.ViewModels
{
    public class HybridWebViewPageViewModel : ViewModelBase
    {
        private string source;
        public string Source
        {
            get => source;
            set => SetProperty(ref source, value);
        }

        public ICommand InvokeActionCommand { get; }
        private const string UUIDFilter = "{UUID}";
        public HybridWebViewPageViewModel(INavigationService navigationService) : base(navigationService)
        {
            // The command ignores its argument and goes back on the main thread.
            InvokeActionCommand = new Command((obj) =>
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await navigationService.GoBackAsync();
                });
            });
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Parameters are read only on a fresh navigation, so returning to this page keeps the
            // earlier title and address.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                if (parameters.ContainsKey("Title"))
                {
                    Title = parameters.GetValue<string>("Title");
                }
                if (parameters.ContainsKey("Source"))
                {
                    var s = parameters.GetValue<string>("Source");
                    // Every "{UUID}" token is replaced by the stored UUID; for example,
                    // "...?id={UUID}" becomes "...?id=" followed by the UUID.
                    if (s.Contains(UUIDFilter))
                    {
                        s = s.Replace(UUIDFilter, Settings.Instance.UUID);
                    }
                    Source = s;
                }
            }
        }
    }
}
