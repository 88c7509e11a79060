/*
 * Shows a questionnaire web page for the current user. When the page invokes the command, it
 * navigates away behind a loading indicator, either to the device list page or to the tabbed main
 * page.
 */
using Acr.UserDialogs;
using Prism.Navigation;
using SleepInterventionSystem.Helpers;
using System.Windows.Input;
using Xamarin.Forms;

namespace SleepInterventionSystem.ViewModels
{
    public class SimpleQAPageViewModel : ViewModelBase
    {
        #region Properties
        public string Source { get; set; }

        #endregion

        #region Commands
        public ICommand InvokeActionCommand { get; }
        #endregion

        /// <summary>
        /// Init view model
        /// </summary>
        public SimpleQAPageViewModel(INavigationService navigationService, IUserDialogs userDialogs) : base(navigationService)
        {
            // The stored UUID is appended as a query parameter of the page address, so each user
            // gets their own questionnaire link.
            Source = "https://survey.example/vue-xm-examine/index.html?uuid=" + Settings.Instance.UUID + "&isApp=true#/questionInfo/sleepQuestion";
            InvokeActionCommand = new Command(async (obj) =>
            {
                await Device.InvokeOnMainThreadAsync(async () =>
                {
                    // Navigation runs on the main thread between ShowLoading and HideLoading, so
                    // the indicator covers the whole transition.
                    userDialogs.ShowLoading("正在保存基本信息");

                    // The first-launch flag picks the target: when set, the device list page;
                    // otherwise the tabbed page built from three createTab parameters.
                    await NavigationService.NavigateAndPopupAllAsync(Settings.Instance.IsFirstLaunchForVersion18 ? "DeviceListPage" : "MainPrismTabbedPage?createTab=HomePage&createTab=HistoryPage&createTab=UserPage");

                    userDialogs.HideLoading();
                });
            }, AllowNavigationWithArg);
        }
    }
}
