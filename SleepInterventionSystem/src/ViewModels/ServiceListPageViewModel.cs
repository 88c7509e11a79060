/*
 * Lets the user pick a service item, creates a pay order for it on the server, and passes the
 * returned signing fields to WeChat pay through the helper. The pay command stores the order
 * response in a field. The helper's Paid event later reads that field to confirm the order with
 * the server by its trade number, so the command must run before a successful pay result can be
 * checked. The service list is loaded only when the page is first navigated to. The Paid
 * subscription is dropped on leaving and restored on return.
 */
using SelreLix.Core.Services;
using Prism.Navigation;
using Prism.Services;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Models;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using WeChat.Core;
using WeChat.Core.Req;
using WeChat.Core.Resp;
using Xamarin.Forms;

namespace SleepInterventionSystem.ViewModels
{
    /// <summary>
    /// Service list page view model class
    /// </summary>
    public class ServiceListPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Bound list of payable items, filled from the server's price list in OnNavigatedTo.
        /// </summary>
        private List<HCServiceItem> _hcServiceListRespCollection;
        /// <summary>
        /// The selected item; PayCommand sends its id when creating the order and stops with an
        /// alert while it is null.
        /// </summary>
        private HCServiceItem _currentHCServiceListResp;
        /// <summary>
        /// True only while the server is being asked to confirm a payment that WeChat reported as
        /// successful.
        /// </summary>
        private bool _isPaying;

        private IPageDialogService _pageDialogService;
        private INotifyService _notify;
        private IWeChatHelper _wxChatHelper;

        /// <summary>
        /// Order from the last pay request that reached WeChat; the Paid handler checks its
        /// out_trade_no, and it is cleared when the server payload has an unexpected type.
        /// </summary>
        private HCPayOrderRespData _payOrderRespData;

        #region Properties
        /// <summary>
        /// Requests response collection
        /// </summary>
        public List<HCServiceItem> HCServiceListRespCollection
        {
            get => _hcServiceListRespCollection;
            set => SetProperty(ref _hcServiceListRespCollection, value);
        }

        /// <summary>
        /// Currently requests response
        /// </summary>
        public HCServiceItem CurrentHCServiceListResp
        {
            get => _currentHCServiceListResp;
            set => SetProperty(ref _currentHCServiceListResp, value);
        }

        public bool IsPaying
        {
            get => _isPaying;
            set => SetProperty(ref _isPaying, value);
        }

        /// <summary>
        /// App settings
        /// </summary>
        public Settings Settings { get; set; }
        #endregion

        #region Commands
        /// <summary>
        /// Invoke the command to pay
        /// </summary>
        public ICommand PayCommand { get; }
        #endregion

        /// <summary>
        /// Init view model
        /// </summary>
        /// <param name="pageDialogService"><see cref="IPageDialogService"/></param>
        /// <param name="notify"><see cref="INotifyService"/></param>
        /// <param name="weChatHelper"><see cref="IWeChatHelper"/></param>
        /// <param name="navigationService"><see cref="INavigationService"/></param>
        public ServiceListPageViewModel(IPageDialogService pageDialogService, INotifyService notify, IWeChatHelper weChatHelper, INavigationService navigationService) : base(navigationService)
        {
            Settings = Settings.Instance;

            _pageDialogService = pageDialogService;
            _notify = notify;
            _wxChatHelper = weChatHelper;

            // Subscribed here as well as in OnNavigatedTo; the remove-then-add there keeps the
            // handler attached once rather than twice.
            _wxChatHelper.Paid += _wxChatHelper_Paid;

            PayCommand = new Command(async () =>
            {
                // Each failing branch sets this message, and one alert at the end shows it; an
                // empty message means the pay request went to WeChat.
                var errMsg = string.Empty;
                if (CurrentHCServiceListResp == null)
                {
                    errMsg = "请先选择要付费的项目";
                }
                else
                {
                    if (!_wxChatHelper.IsWXAppInstalled)
                    {
                        errMsg = "无法跳转微信，请先安装微信";
                    }
                    else
                    {
                        // The server creates the order; a non-empty Message is treated as failure
                        // whatever the payload holds.
                        var response = await WebAPIHelper.HCPayOrder(CurrentHCServiceListResp.id);
                        if (!string.IsNullOrEmpty(response.Message))
                        {
                            errMsg = response.Message;
                        }
                        else
                        {
                            if (response.Response is HCPayOrderRespData payOrderRespData)
                            {
                                // Stored before calling WeChat because the result arrives later
                                // through the Paid event, not from RequestPay.
                                _payOrderRespData = payOrderRespData;

                                // Each field, the signature included, is copied from the server
                                // response as is, so no signing happens in the app.
                                PayReq payReq = new PayReq();
                                payReq.Prepayid = payOrderRespData.prepayid;
                                payReq.Package = payOrderRespData.package;
                                payReq.Partnerid = payOrderRespData.partnerid;
                                payReq.NonceStr = payOrderRespData.nonceStr;
                                payReq.TimeStamp = payOrderRespData.timeStamp;
                                payReq.Sign = payOrderRespData.paySign; 

                                _wxChatHelper.RequestPay(payReq);
                            }
                            else
                            {
                                _payOrderRespData = null;
                                errMsg = "后台返回数据格式错误";
                            }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(errMsg))
                {
                    await _pageDialogService.DisplayAlertAsync("提示", errMsg, "确定");
                }
            });
        }

        private async void _wxChatHelper_Paid(object sender, WeChatResponseEventArgs<PayResp> e)
        {
            // Any error code other than success is reported only as a failed payment, and the
            // server is not asked.
            if (e.Resp.ErrCode != ErrCode.SUCCESS)
            {
                _notify.Long("支付失败。");
            }
            else
            {
                if (_payOrderRespData != null)
                {
                    // IsPaying is true only for the duration of the server check and is reset
                    // after either outcome.
                    IsPaying = true;
                    var response = await WebAPIHelper.CheckPayOrder(_payOrderRespData.out_trade_no);
                    if (!string.IsNullOrEmpty(response.Message))
                    {
                        _notify.Long("支付异常。" + response.Message);
                    }
                    else
                    {
                        _notify.Long("支付成功。");
                    }
                    IsPaying = false;
                }
                else
                {
                    // Reached when WeChat reports success but no order from PayCommand is stored,
                    // so there is no trade number to check.
                    _notify.Long("订单号为空。");
                }
            }
        }

        /// <summary>
        /// Called when leaving current view
        /// </summary>
        /// <param name="parameters"><see cref="INavigationParameters"/></param>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);

            // Unsubscribes on every navigation away; OnNavigatedTo subscribes again, so a view
            // model that is navigated back to still receives pay results.
            _wxChatHelper.Paid -= _wxChatHelper_Paid;
        }

        /// <summary>
        /// Called when coming to current view
        /// </summary>
        /// <param name="parameters"><see cref="INavigationParameters"/></param>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Removing first makes the add idempotent. After the constructor's subscription, a
            // first arrival would otherwise leave two handlers, and every pay result would be
            // checked twice.
            _wxChatHelper.Paid -= _wxChatHelper_Paid;
            _wxChatHelper.Paid += _wxChatHelper_Paid;

            // Only a fresh navigation loads the list; coming back to the page keeps the list and
            // selection already shown.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                var response = await WebAPIHelper.GetHCServiceList();
                if (!string.IsNullOrEmpty(response.Message))
                {
                    await _pageDialogService.DisplayAlertAsync("提示", "获取服务列表失败。\r\n" + response.Message, "确定");
                    // Only codes -1 and -2 leave the page after the alert; other failures keep the
                    // user here without a list.
                    if (response.Code == -2 || response.Code == -1)
                    {
                        await NavigationService.GoBackAsync();
                    }
                }
                else
                {
                    // If the payload is some other type, nothing is shown and the list stays as it
                    // was.
                    if (response.Response is HCServiceListResp hcServiceList)
                    {
                        HCServiceListRespCollection = hcServiceList.priceList;
                    }
                }
            }
        }
    }
}
