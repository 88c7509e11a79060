/*
 * Drives a notification popup whose content arrives as a NotificationPopupInfo in the "Info"
 * navigation parameter. Click opens the target the info describes, reports the chosen Level
 * through the info's method and clears the popup stack. Cancel reports 0 and goes back, and Close
 * just goes back without reporting.
 */
using System;
using System.Windows.Input;
using Prism.Navigation;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using Xamarin.Forms;

namespace SleepInterventionSystem.ViewModels
{
    public class NotificationPopupPageViewModel : ViewModelBase
    {
        double level;
        public double Level { get => level; set => SetProperty( ref level, value ); }
        public ICommand CloseCommand { get; }
        public ICommand ClickCommand { get; }
        public ICommand CancelCommand { get; }

        NotificationPopupInfo info;

        public NotificationPopupPageViewModel( INavigationService navigationService ) : base( navigationService )
        {
            // Level starts at 1, which is the value Click reports unless a binding changes it.
            Level = 1;

            CloseCommand = new Command( async () =>
            {
                await NavigationService.GoBackAsync();
            } );

            ClickCommand = new Command( async () =>
            {
                try
                {
                    // The stored integer type is mapped to NotificationPageType. WebUrl opens the
                    // web view page with the info's title and url, Page navigates to the url as a
                    // route, and other values open nothing.
                    switch((NotificationPageType)Enum.ToObject( typeof( NotificationPageType ), info.type ))
                    {
                        case NotificationPageType.WebUrl:
                            await NavigateAsync( "HybridWebViewPage", new NavigationParameters { { "Title", info.title }, { "Source", info.url } } );
                            break;
                        case NotificationPageType.Page:
                            await NavigateAsync( info.url, null );
                            break;
                        default:
                            break;
                    }
                }
                catch { }

                // Navigation errors are swallowed above, so the server call and popup clearing
                // still run.
                await WebAPIHelper.CallPopupMethod( info.method, Level );
                await NavigationService.ClearPopupStackAsync();
            }, AllowNavigation );

            CancelCommand = new Command( async () =>
            {
                await WebAPIHelper.CallPopupMethod( info.method, 0 );
                await NavigationService.GoBackAsync();
            } );
        }

        public override void OnNavigatedTo( INavigationParameters parameters )
        {
            base.OnNavigatedTo( parameters );

            parameters.TryGetValue( "Info", out info );
        }
    }
}
