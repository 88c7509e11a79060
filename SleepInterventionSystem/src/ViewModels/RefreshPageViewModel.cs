/*
 * Inherits the timer, dialogs and playback of HelpSleepPageViewModel. The constructor only
 * forwards its four injected services, and the single override picks which plan plays.
 */
using Acr.UserDialogs;
using SelreLix.Core.Services;
using NonFeedbackAppBase.Util.Audio;
using Prism.Navigation;
using Prism.Services;

namespace SleepInterventionSystem.ViewModels
{
    /// <summary>
    /// RefreshPage: the same timer as HelpSleepPage, playing the refresh plan (PLHF).
    /// </summary>
    public class RefreshPageViewModel : HelpSleepPageViewModel
    {
        public RefreshPageViewModel(INavigationService navigationService, INotifyService notifyService,IPageDialogService pageDialogService,IUserDialogs _userDialogs)
            : base(navigationService, notifyService, pageDialogService, _userDialogs)
        {
        }

        /// <summary>
        /// The only difference from the base view model; all other behaviour is inherited
        /// unchanged.
        /// </summary>
        protected override AudioPlanMode PlanMode => AudioPlanMode.PLHF;
    }
}
