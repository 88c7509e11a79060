/*
 * Base view model for pages that send an SMS verification code to MobilePhone. RequestVCodeCommand
 * is enabled only while ValidationHelper accepts the number, and this is re-evaluated whenever
 * MobilePhone changes. When run, the command first calls CanRequestVCode, then
 * WebAPIHelper.SendVCode, and reports the outcome through notifyService. Subclasses may override
 * CanRequestVCode to add checks.
 */
using SelreLix.Core.Services;
using Prism.Commands;
using Prism.Navigation;
using SleepInterventionSystem.Helpers;
using System.Windows.Input;

namespace SleepInterventionSystem.ViewModels
{
    public class VCodePageViewModelBase : ViewModelBase
    {
        string mobilePhone;
        public string MobilePhone
        {
            get => mobilePhone;
            set => SetProperty(ref mobilePhone, value);
        }

        string vCode;
        public string VCode
        {
            get => vCode;
            set => SetProperty(ref vCode, value);
        }

        public bool IsInvalidMobilePhone { get; set; }

        protected INotifyService notifyService;
        public ICommand RequestVCodeCommand { get; }
        public VCodePageViewModelBase(INotifyService notifyService, INavigationService navigationService)
            : base(navigationService)
        {
            this.notifyService = notifyService;
            RequestVCodeCommand = new DelegateCommand(async () =>
            {
                if (!CanRequestVCode())
                    return;

                var resp = await WebAPIHelper.SendVCode(MobilePhone);
                // A non-empty Message means the send failed, and the long notice appends it to the
                // failure text.
                if (!string.IsNullOrEmpty(resp.Message))
                    notifyService.Long($"短信验证码获取失败。{resp.Message}");
                else
                    notifyService.Short("短信验证码已发送。");
            }, () => ValidationHelper.CheckMobilePhone(MobilePhone)).ObservesProperty(() => MobilePhone);
        }

        public virtual bool CanRequestVCode()
        {
            // Rejects the number already on the signed-in user, so the same phone is not rebound.
            // The null check lets a signed-out user pass on to the format check.
            if (Settings.Instance.User != null && MobilePhone == Settings.Instance.User.MobilePhone)
            {
                notifyService.Long($"该手机号码已绑定当前账户，无需重新绑定。");
                return false;
            }

            if (!ValidationHelper.CheckMobilePhone(MobilePhone))
            {
                notifyService.Long("请输入正确的手机号码。");
                return false;
            }

            return true;
        }
    }
}
