/*
 * Lets the user pick a sleep mode. The command parameter is turned into a SleepType. Auto and
 * Monitor are refused unless a mattress device with an endpoint is configured. The choice is then
 * saved in Settings. On the first launch flagged by IsFirstLaunchForVersion18, the flag is cleared
 * and the app moves to the tabbed main page behind a loading indicator, which OnNavigatedFrom
 * hides. Otherwise it simply goes back.
 */
using Acr.UserDialogs;
using SelreLix.Core.Services;
using Prism.Navigation;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace SleepInterventionSystem.ViewModels
{
    public class ChooseSleepTypePageViewModel : ViewModelBase
    {
        #region 服务
        IUserDialogs _userDialogs;
        #endregion

        /// <summary>
        /// Holds the integers 0 through 3, built in the constructor.
        /// </summary>
        public List<int> List { get; set; }

        public ICommand EnterCommand { get; }
        public ChooseSleepTypePageViewModel(INotifyService notifyService, IUserDialogs userDialogs, INavigationService navigationService) : base(navigationService)
        {
            List = new List<int>();
            for (int i = 0; i < 4; i++)
            {
                List.Add(i);
            }
            _userDialogs = userDialogs;

            Settings settings = Settings.Instance;

            EnterCommand = new Command(async (object para) =>
                    {
                        await RunTask(Device.InvokeOnMainThreadAsync(async () =>
                       {
                           // The parameter is printed and parsed. For example, "2" becomes the
                           // SleepType with underlying value 2. A non-numeric parameter makes
                           // int.Parse throw FormatException. Enum.ToObject accepts values that no
                           // member defines.
                           SleepType type = (SleepType)Enum.ToObject(typeof(SleepType), int.Parse(para.ToString()));

                           if (type == SleepType.Auto || type == SleepType.Monitor)
                           {
                               DeviceSettings deviceSettings = Settings.Instance.DeviceSettings.FirstOrDefault(d => d.DeviceType == DeviceType.Mattress);
                               // A mattress entry without an EndPoint counts the same as no
                               // mattress at all. The mode is then left unchanged.
                               if (deviceSettings == null || deviceSettings.EndPoint == null)
                               {
                                   notifyService.Long("请先添加设备再进行" + type.GetSleepTypeString());
                                   return;
                               }
                           }

                           // The mode is stored before either navigation path runs.
                           settings.SleepType = type;

                           if (settings.IsFirstLaunchForVersion18)
                           {
                               settings.IsFirstLaunchForVersion18 = false;

                               // The indicator is hidden in OnNavigatedFrom once this page is
                               // left.
                               userDialogs.ShowLoading("保存设置中");

                               await NavigationService.NavigateAsync("MainPrismTabbedPage?createTab=HomePage&createTab=HistoryPage&createTab=UserPage", true);
                           }
                           else
                           {
                               await NavigationService.GoBackAsync();
                           }
                       }));
                    }, AllowNavigationWithArg);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);

            // This pairs with the ShowLoading call in the first-launch path. On the go-back path,
            // no indicator was shown.
            _userDialogs.HideLoading();
        }
    }
}
