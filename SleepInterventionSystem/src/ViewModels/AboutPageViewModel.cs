/*
 * Backs the about page by showing the installed app version and offering two commands. Each
 * command opens the shared WebViewPage and passes a page title and a document address as
 * navigation parameters.
 */
using System;
using System.Windows.Input;

using Xamarin.Essentials;
using Xamarin.Forms;

using Prism.Services;
using Prism.Navigation;

namespace SleepInterventionSystem.ViewModels
{
    public class AboutPageViewModel : ViewModelBase
    {
        private string version;
        public string Version
        {
            get => this.version;
            set => this.SetProperty(ref this.version, value);
        }

        public ICommand ShowUserAgreementCommand { get; }
        public ICommand ShowPrivacyAgreementCommand { get; }

        public AboutPageViewModel(INavigationService navigationService) : base(navigationService)
        {
            Title = "关于e睡眠";
            // The version is read from Xamarin.Essentials version tracking, so it shows the
            // running build rather than a stored setting.
            Version = VersionTracking.CurrentVersion;

            ShowUserAgreementCommand = new Command(() =>
            {
                // NavigateAsync is started but not awaited, so the command returns before
                // navigation completes.
                NavigationService.NavigateAsync("WebViewPage", new NavigationParameters()
                {
                    { "Title", "e睡眠用户协议" },
                    { "Source", "https://www.sleep-docs.example/UserAgreement.html"}
                });
            });

            ShowPrivacyAgreementCommand = new Command(() =>
            {
                NavigationService.NavigateAsync("WebViewPage", new NavigationParameters()
                {
                    { "Title", "e睡眠隐私政策" },
                    { "Source", "https://www.sleep-docs.example/privacyAgreement.html"}
                });
            });
        }
    }
}
