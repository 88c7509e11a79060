/*
 * Edits manual sleep settings. The constructor takes the shared settings object when the current
 * sleep type is Sleep and titles the page by sleep type. Leaving the page writes SleepSettings
 * back through Settings.Instance.UpdateSleepSettings.
 */
using SelreLix.Core.Services;
using Prism.Navigation;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;

namespace SleepInterventionSystem.ViewModels
{
    public class ManualSleepSettingsPageViewModel : ViewModelBase
    {
        public ManualSleepSettings SleepSettings { get; }
        public INotifyService NotifyService { get; }

        public ManualSleepSettingsPageViewModel(INotifyService notifyService,
                                                INavigationService navigationService) : base( navigationService )
        {
            NotifyService = notifyService;

            var currentSleepType = Settings.Instance.SleepType;
            // For any other sleep type SleepSettings stays null, and that null is what
            // OnNavigatedFrom passes on.
            if(currentSleepType == SleepType.Sleep)
            {
                SleepSettings = Settings.Instance.ManualSleepSettings;
            }

            Title = StringHelper.GetSleepTypeString( Settings.Instance.SleepType ) + "设置";
        }

        public override void OnNavigatedFrom( INavigationParameters parameters )
        {
            base.OnNavigatedFrom( parameters );
            Settings.Instance.UpdateSleepSettings( SleepSettings );
        }
    }
}
