/*
 * Backs the intervention page. It exposes commands to go back to sleep-type selection, to open the
 * settings page that matches the current sleep type, and to signal the end of a flow. Listeners of
 * FlowStopped are notified through Stopaudio, which raises the event on the main thread.
 */
using Acr.UserDialogs;
using SelreLix.Core.Services;
using Prism.Navigation;
using Prism.Services;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Models;
using SleepInterventionSystem.Views;
using System;
using Xamarin.Forms;

namespace SleepInterventionSystem.ViewModels
{
    public class InterventionPageViewModel : ActiveAwareViewModelBase
    {
        public const double COUNT_DOWN_DURATION = 5.0;
        public IUserDialogs UserDialogs;


        public Command StopaudioHelper { get; private set; }

        public IPageDialogService PageDialogService { get; set; }

        public event EventHandler AutoStarted;
        public event EventHandler Resumed;
        public event EventHandler FlowStopped;



        public SelreLix.Core.Services.INotifyService NotifyService { get; }

        public System.Windows.Input.ICommand StopAutoRunCommand { get; }
        public System.Windows.Input.ICommand ChooseSleepTypeCommand { get; }
        public System.Windows.Input.ICommand SettingsCommand { get; }

        public InterventionPageViewModel(IPageDialogService pageDialogService, WeChat.Core.IWeChatHelper weChatHelper, SelreLix.Core.Services.INotifyService notifyService, IUserDialogs userDialogs, INavigationService navigationService) : base(navigationService)
        {
            Title = "e 睡眠";
            NotifyService = notifyService;
            PageDialogService = pageDialogService;
            UserDialogs = userDialogs;
            StopaudioHelper = new Command(Stopaudio);

            // Both navigation commands are enabled only while AllowNavigation allows it.
            ChooseSleepTypeCommand = new Command(async () =>
            {
                await NavigationService.GoBackAsync();
            }, AllowNavigation);

            SettingsCommand = new Command(async () =>
            {
                // Sleep opens the manual settings page; any other type, including Auto and
                // Refresh, opens the automatic settings page.
                if (Settings.Instance.SleepType == SleepType.Sleep)
                {
                    await NavigateAsync("ManualSleepSettingsPage");
                }
                else
                {
                    await NavigateAsync("AutoSleepSettingsPage");
                }
            }, AllowNavigation);
        }

        /// <summary>
        /// Exposed as the StopaudioHelper command; it raises FlowStopped with null event arguments,
        /// and the raise is queued on the main thread so handlers can touch the UI.
        /// </summary>
        public void Stopaudio()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                FlowStopped.Invoke(this, null);
            });
        }
    }
}
