/*
 * Shows a page whose Title and Source are taken from navigation parameters. Either key may be
 * absent, and that property then keeps its previous value.
 */
using Prism.Navigation;

namespace SleepInterventionSystem.ViewModels
{
    public class WebViewPageViewModel : ViewModelBase
    {
        string source;
        public string Source
        {
            get => source;
            set => SetProperty(ref source, value);
        }

        public WebViewPageViewModel(INavigationService navigationService) : base(navigationService)
        {

        }

        /// <summary>
        /// Runs the base handler before reading parameters, so its work happens first.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.ContainsKey("Title"))
                Title = parameters.GetValue<string>("Title");

            if (parameters.ContainsKey("Source"))
                Source = parameters.GetValue<string>("Source");
        }
    }
}
