/*
 * Edits the settings object for the current sleep type. The constructor picks the monitor or auto
 * settings, and leaving the page writes that object back through
 * Settings.Instance.UpdateSleepSettings. ChangeAutoSleepTime keeps the countdown and alarm modes
 * mutually exclusive.
 */
using System;

using Xamarin.Essentials;
using Xamarin.Forms;

using Prism.Navigation;
using Prism.Services;

using SelreLix.Core.Services;

using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Enums;

using Settings = SleepInterventionSystem.Helpers.Settings;

namespace SleepInterventionSystem.ViewModels
{
    public class AutoSleepSettingsPageViewModel : ViewModelBase
    {
        public ISleepSettings SleepSettings { get; }

        public INotifyService NotifyService { get; }

        public AutoSleepSettingsPageViewModel(INotifyService notifyService, INavigationService navigationService) : base(navigationService)
        {
            NotifyService = notifyService;

            // A sleep type other than Monitor or Auto leaves SleepSettings null, and that null is
            // what reaches UpdateSleepSettings when the page is left.
            switch (Settings.Instance.SleepType)
            {
                case SleepType.Monitor:
                    SleepSettings = Settings.Instance.MonitorSleepSettings;
                    break;
                case SleepType.Auto:
                    SleepSettings = Settings.Instance.AutoSleepSettings;
                    break;
            }

            Title = $"{StringHelper.GetSleepTypeString(Settings.Instance.SleepType)}设置";
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);

            Settings.Instance.UpdateSleepSettings(SleepSettings);
        }

        public void ChangeAutoSleepTime(SleepTimeMode autoSleepTime, bool isEnabled)
        {
            // Only AutoSettingsBase instances carry the two time modes, so for other settings
            // types the call does nothing.
            if (SleepSettings is AutoSettingsBase autoSettings)
            {
                autoSleepTime.IsEnabled = isEnabled;

                // The other mode always gets the opposite state. For example, enabling Countdown
                // disables the alarm mode, and disabling an alarm mode enables the countdown mode.
                if (autoSleepTime.Type == SleepTimeType.Countdown)
                {
                    autoSettings.AlarmTimeMode.IsEnabled = !isEnabled;
                }
                else
                {
                    autoSettings.CountDownTimeMode.IsEnabled = !isEnabled;
                }
            }
        }
    }
}
