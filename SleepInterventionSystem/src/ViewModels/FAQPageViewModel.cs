/*
 * Backs the help-and-feedback page. It exposes the address of the FAQ web content and a command
 * that opens the feedback page, which is guarded by AllowNavigation. It also listens for WeChat
 * subscribe-message replies: a confirmed reply refreshes the token and then calls the web API's
 * help-message subscription, and each failure is shown to the user. The handler is attached in the
 * constructor and again on every arrival at the page, and it is detached when the page is left.
 */
using SelreLix.Core.Services;
using Prism.Navigation;
using Prism.Services;
using SleepInterventionSystem.Helpers;
using System;
using System.Windows.Input;
using SleepInterventionSystem.Models;
using WeChat.Core;
using WeChat.Core.Req;
using Xamarin.Essentials;
using WeChat.Core.Resp;
using SleepInterventionSystem.Net.Api;

namespace SleepInterventionSystem.ViewModels
{
    public class FAQPageViewModel : ViewModelBase
    {
        IWeChatHelper _wxChatHelper;
        IPageDialogService _pageDialogService;
        INotifyService _notify;
        /// <summary>
        /// 留言反馈
        /// </summary>
        public ICommand LiveChatCommand { get; }

        private string webViewSource;

        public string WebViewSource
        {
            get { return webViewSource; }
            set { SetProperty(ref webViewSource, value); }
        }

        public FAQPageViewModel(IWeChatHelper weChatHelper, IPageDialogService pageDialogService, INotifyService notify, INavigationService navigationService) : base(navigationService)
        {
            Title = "帮助反馈";

            _wxChatHelper = weChatHelper;
            // The WeChat subscription reply is handled only while this page is active; the handler
            // is removed in OnNavigatedFrom.
            _wxChatHelper.MessageSubscribed += _wxChatHelper_MessageSubscribed;

            WebViewSource = "https://www.sleepcare.example/vue-xm-examine/faqinfo.html";
            _pageDialogService = pageDialogService;
            _notify = notify;
            LiveChatCommand = new Xamarin.Forms.Command(async () =>
                 {
                     await NavigateAsync("FeedbackPage", null);
                 }, AllowNavigation);
        }

        private async void _wxChatHelper_MessageSubscribed(object sender, WeChatResponseEventArgs<SubscribeMessageResp> e)
        {
            // Only a confirmed subscription is sent on. The token is refreshed first, and the
            // subscribe call is skipped when the refresh fails.
            if (!e.Resp.IsConfirm)
                return;

            WebAPIResponse response = await WebAPIHelper.RefreshToken();

            // A failed token refresh is shown as a modal alert, while a failed subscribe call
            // below only gets a long toast.
            if (!string.IsNullOrEmpty(response.Message))
            {
                await _pageDialogService.DisplayAlertAsync("提示", response.Message, "确定");
                return;
            }
            response = await WebAPIHelper.SubscribeHelpMessage(e.Resp, true);

            if (!string.IsNullOrEmpty(response.Message))
            {
                _notify.Long("发送消息失败。" + response.Message);
            }
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
            // While attached, the helper's event keeps a reference to this view model, so
            // detaching also lets the page be released after it is left.
            _wxChatHelper.MessageSubscribed -= _wxChatHelper_MessageSubscribed;
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Removing before adding leaves exactly one subscription, even though the constructor
            // already attached it. A double add would run the refresh and subscribe calls twice
            // for one reply.
            _wxChatHelper.MessageSubscribed -= _wxChatHelper_MessageSubscribed;
            _wxChatHelper.MessageSubscribed += _wxChatHelper_MessageSubscribed;
        }
    }
}
