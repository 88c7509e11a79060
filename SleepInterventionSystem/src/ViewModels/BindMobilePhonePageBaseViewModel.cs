/*
 * Binds a mobile number to the account whose UUID is in Settings. The command sends the number and
 * verification code to WebAPIHelper.BindMobilePhone. Code 1 succeeds at once. Code -12 can instead
 * lead, after the user confirms, to an account merge and a fresh login. Any other code reports the
 * server message. On success it awaits the abstract BindMobilePhoneSucceed, which each subclass
 * supplies. The command's can-execute is AllowNavigation, re-queried whenever MobilePhone or VCode
 * changes. ShouldAllowNavigation adds the phone and code checks on top of the base rule.
 */
using Acr.UserDialogs;
using SelreLix.Core.Services;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Models;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SleepInterventionSystem.ViewModels
{
    public abstract class BindMobilePhonePageBaseViewModel : VCodePageViewModelBase
    {
        public ICommand BindMobilePhoneCommand { get; }

        public BindMobilePhonePageBaseViewModel(INotifyService notifyService, IPageDialogService pageDialogService, IUserDialogs userDialogs, INavigationService navigationService)
            : base(notifyService, navigationService)
        {
            // The whole body runs inside Device.InvokeOnMainThreadAsync, so the loading indicator,
            // alert and notifications are driven from the UI thread. The task is passed to
            // RunTask.
            BindMobilePhoneCommand = new DelegateCommand(async () =>
            {
                await RunTask(Device.InvokeOnMainThreadAsync(async () =>
                {
                    // If either field is empty, nothing happens at all, not even the loading
                    // indicator.
                    if (!string.IsNullOrEmpty(MobilePhone) && !string.IsNullOrEmpty(VCode))
                    {
                        bool succeed = false;

                        userDialogs.ShowLoading("绑定手机号中...");

                        WebAPIResponse response = await WebAPIHelper.BindMobilePhone(Settings.Instance.UUID, MobilePhone, VCode);

                        // This branch acts only when the payload is a BindMobilePhoneResp and the
                        // user presses the confirm button on the alert, which shows the server
                        // message. Cancelling leaves succeed false, so the indicator is hidden and
                        // nothing else is shown.
                        if (response.Code == -12)
                        {
                            if (response.Response is BindMobilePhoneResp info)
                            {
                                if (await pageDialogService.DisplayAlertAsync("提示", response.Message, "确定", "取消"))
                                {
                                    if (info.has_wechat)//当前账号绑定的手机已绑定微信
                                    {
                                        // The current UUID is passed first and exist_uuid second,
                                        // with flag true. The login that follows uses exist_uuid,
                                        // so the session moves to the existing account.
                                        WebAPIResponse merge_response = await WebAPIHelper.MergeAccount(Settings.Instance.UUID, info.exist_uuid, true);

                                        if (merge_response.Code == 1)
                                        {
                                            notifyService.Long("合并账号成功。" + merge_response.Message);

                                            var login_response = await WebAPIHelper.LoginAsync(info.exist_uuid);

                                            // If the merge worked but this login fails, no message
                                            // is shown and succeed stays false.
                                            if (login_response.Code == 1)
                                            {
                                                succeed = true;
                                            }
                                        }
                                        else if (!string.IsNullOrEmpty(merge_response.Message))
                                        {
                                            notifyService.Long(merge_response.Message);
                                        }
                                    }
                                    else
                                    {
                                        // The UUID is read before the merge call so that the later
                                        // login uses the value it had before the merge.
                                        string temp_uuid = Settings.Instance.UUID;
                                        // The argument order is the reverse of the other branch:
                                        // exist_uuid first, current UUID second, flag false. The
                                        // login afterwards returns to the current UUID.
                                        WebAPIResponse merge_response = await WebAPIHelper.MergeAccount(info.exist_uuid, Settings.Instance.UUID, false);

                                        if (merge_response.Code == 1)
                                        {
                                            this.notifyService.Long("合并账号成功。");

                                            WebAPIResponse login_response = await WebAPIHelper.LoginAsync(temp_uuid);

                                            if (login_response.Code == 1)
                                            {
                                                succeed = true;
                                            }
                                        }
                                        else
                                        {
                                            if (!string.IsNullOrEmpty(merge_response.Message))
                                            {
                                                this.notifyService.Long(merge_response.Message);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (response.Code == 1)
                        {
                            succeed = true;
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(response.Message))
                            {
                                notifyService.Long("绑定手机号码失败。" + response.Message);
                            }
                        }

                        if (succeed)
                        {
                            // This is awaited before HideLoading, so the indicator stays up while
                            // the subclass reacts, for example while it navigates.
                            await this.BindMobilePhoneSucceed();
                        }

                        userDialogs.HideLoading();
                    }
                }));
            }, AllowNavigation)
                .ObservesProperty(() => MobilePhone)
                .ObservesProperty(() => VCode);
        }

        /// <summary>
        /// Called only after a successful bind or a merge followed by a successful login.
        /// </summary>
        protected abstract Task BindMobilePhoneSucceed();

        protected override bool ShouldAllowNavigation()
        {
            // This is stricter than the guard inside the command: the number must also pass
            // CheckMobilePhone, not just be non-empty.
            return ValidationHelper.CheckMobilePhone(MobilePhone)
                && !string.IsNullOrEmpty(VCode)
                && base.ShouldAllowNavigation();
        }
    }
}
