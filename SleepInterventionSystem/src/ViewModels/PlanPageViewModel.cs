/*
 * Shows the sleep plans fetched from the web API on first navigation and opens the details page
 * for a tapped item, passing it under the key "Plan".
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Prism.Navigation;
using SelreLix.Core.Services;
using SleepInterventionSystem.Helpers;
using Xamarin.Forms;

namespace SleepInterventionSystem.ViewModels
{
    /// <summary>
    /// 睡眠计划列表，点击一项打开 PlanDetailsPage（参数 "Plan"）
    /// </summary>
    public class PlanPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Starts empty so the list binding has a collection before the data arrives.
        /// </summary>
        private ObservableCollection<list> planPageItems = new ObservableCollection<list>();
        public ObservableCollection<list> PlanPageItems
        {
            get => planPageItems;
            set => SetProperty(ref planPageItems, value);
        }

        public ICommand PlanDetailsPageCommand { get; }

        private readonly INotifyService notifyService;

        public PlanPageViewModel(INavigationService navigationService, INotifyService notifyService) : base(navigationService)
        {
            this.notifyService = notifyService;
            Title = "睡眠计划";
            PlanDetailsPageCommand = new Command(async (object para) =>
            {
                // A parameter that is not a list item is passed as null, and the details page then
                // loads nothing.
                await NavigationService.NavigateAsync("PlanDetailsPage", new NavigationParameters()
                {
                    { "Plan", para as list }
                });
            }, AllowNavigationWithArg);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Returning from the details page does not fetch again, so the list stays as first
            // loaded.
            if (parameters.GetNavigationMode() != NavigationMode.New)
                return;
            var response = await WebAPIHelper.GetAllPlanList(Settings.Instance.UUID, "1");
            if (!string.IsNullOrEmpty(response.Message))
            {
                // On error the message is shown and the current items stay.
                notifyService?.Short(response.Message);
                return;
            }
            var data = response.Response as Data;
            // The whole collection is replaced; null data or a null list gives an empty one.
            PlanPageItems = new ObservableCollection<list>(data?.list ?? new System.Collections.Generic.List<list>());
        }
    }
}
