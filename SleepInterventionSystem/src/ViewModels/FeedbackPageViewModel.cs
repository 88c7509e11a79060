/*
 * Gives the feedback page its title and web address, both set once in the constructor, with no
 * commands or other state.
 */
using SelreLix.Core.Services;
using Prism.Navigation;
using Prism.Services;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Models;

namespace SleepInterventionSystem.ViewModels
{
    public class FeedbackPageViewModel : ViewModelBase
    {
        private string webViewSource;

        public string WebViewSource
        {
            get { return webViewSource; }
            set { SetProperty(ref webViewSource, value); }
        }

        public FeedbackPageViewModel(INavigationService navigationService) : base(navigationService)
        {
            Title = "留言反馈";
            // This page only hosts the feedback web page in a web view.
            WebViewSource = "https://www.sleepcare.example/vue-examine-backend/#/UpLoad";
        }
    }
}
