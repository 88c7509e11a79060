/*
 * Phone registration page built on the shared phone-binding base. After a successful bind it sends
 * the user either to profile completion or to the main tabs.
 */
using System.Threading.Tasks;
using Acr.UserDialogs;
using SelreLix.Core.Services;
using Prism.Navigation;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Models;
using Xamarin.Forms;

namespace SleepInterventionSystem.ViewModels
{
    public class RegisterMobilePhonePageViewModel : BindMobilePhonePageBaseViewModel
    {
        UserModel user;
        public UserModel User { get => user; set => SetProperty( ref user, value ); }

        public RegisterMobilePhonePageViewModel( INotifyService notifyService,
                                                 Prism.Services.IPageDialogService pageDialogService,
                                                 IUserDialogs userDialogs,
                                                 INavigationService navigationService ) :
            base( notifyService, pageDialogService, userDialogs, navigationService ) { }

        public override void OnNavigatedTo( INavigationParameters parameters )
        {
            base.OnNavigatedTo( parameters );

            // Returning with Back reloads the user from Settings, so User reflects whatever the
            // popped page left there.
            if(parameters.GetNavigationMode() == NavigationMode.Back)
            {
                User = Settings.Instance.User;
            }
        }

        protected override async Task BindMobilePhoneSucceed()
        {
            // Assigns the backing field directly, so no property-changed notification is raised
            // for User.
            user = Settings.Instance.User;

            if(!user.CheckBasicInfo())
            {
                await NavigationService.NavigateAsync( "UpdateUserInfoPage" );
                return;
            }

            // Complete profiles go to the tabbed main page, whose three tabs are created from the
            // createTab query parameters.
            await NavigationService.NavigateAndPopupAllAsync( "MainPrismTabbedPage?createTab=HomePage&createTab=HistoryPage&createTab=UserPage" );
        }
    }
}
