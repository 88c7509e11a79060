/*
 * Binds a number the user types in. On success it shows a short toast and goes back one page.
 * BackCommand also just goes back. Code requests are allowed only when the entered number passes
 * validation.
 */
using Acr.UserDialogs;
using SelreLix.Core.Services;
using Newtonsoft.Json.Linq;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using SleepInterventionSystem.Helpers;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SleepInterventionSystem.ViewModels
{
    public class BindMobilePhonePageViewModel : BindMobilePhonePageBaseViewModel
    {
        public BindMobilePhonePageViewModel(INotifyService notifyService,
            IPageDialogService pageDialogService,
            IUserDialogs userDialogs, INavigationService navigationService) :
            base(notifyService, pageDialogService, userDialogs, navigationService)
        {
            BackCommand = new DelegateCommand(BackPlanPage);
        }

        public async void BackPlanPage()
        {
            await NavigationService.GoBackAsync();
        }

        public DelegateCommand BackCommand { get; private set; }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            NavigationMode mode = parameters.GetNavigationMode();
        }

        /// <summary>
        /// The base class calls this override after the bind or merge has succeeded, while the
        /// loading indicator is still shown.
        /// </summary>
        protected override async Task BindMobilePhoneSucceed()
        {
            this.notifyService.Short("绑定手机号码成功");
            await this.NavigationService.GoBackAsync();
        }

        /// <summary>
        /// Unlike ShouldAllowNavigation, this checks only the number, and it tells the user why the
        /// request is refused.
        /// </summary>
        public override bool CanRequestVCode()
        {
            if (!ValidationHelper.CheckMobilePhone(MobilePhone))
            {
                notifyService.Long("请输入正确的手机号码。");
                return false;
            }
            return true;
        }
    }
}
