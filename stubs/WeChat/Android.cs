// Stand-in for the WeChat SDK wrapper's WeChat.Android (not the package itself): WeChat is not installed
// here (a test may say otherwise). Installed, sign-in answers at once as WeChat does, with an auth code for the WeChat user
// signed in to it; not installed, sign-in answers ErrCommon. Share answers ErrCommon; a pay request answers unpaid (ErrCommon)
// unless a test called AnswerNextPayPaid first. Each request is one line on standard output.
using System;
using WeChat.Core;
using WeChat.Core.Enums;
using WeChat.Core.Req;
using WeChat.Core.Resp;

namespace WeChat.Android
{
    public class WeChatHelper : IWeChatHelper
    {
        static readonly WeChatHelper instance = new WeChatHelper();

        public static WeChatHelper GetInstance() => instance;

        bool nextPayPaid;
        bool installed;
        string weChatUser;
        int codes;

        public string AppId { get; private set; }

        public bool IsWXAppInstalled => installed;

        public event EventHandler<WeChatResponseEventArgs<AuthorizationResp>> AuthorizationResponsed;
        public event EventHandler<WeChatResponseEventArgs<SendMessageToWXResp>> MessageSentToWX;
        public event EventHandler<WeChatResponseEventArgs<SubscribeMessageResp>> MessageSubscribed;
        public event EventHandler<WeChatResponseEventArgs<PayResp>> Paid;

        /// <summary>For tests only: the next RequestPay answers SUCCESS instead of unpaid.</summary>
        public void AnswerNextPayPaid() => nextPayPaid = true;

        /// <summary>For tests only: WeChat reports itself installed (or not again) from now on. Each install is signed in to a
        /// WeChat user of its own, for whom sign-in answers its auth codes.</summary>
        public void AnswerInstalled(bool value)
        {
            installed = value;
            weChatUser = value ? Guid.NewGuid().ToString("N") : null;
        }

        /// <summary>For tests only: the reply WeChat sends back after the user answered a subscribe-message request.</summary>
        public void AnswerSubscribeMessage(SubscribeMessageResp resp)
        {
            Console.WriteLine("WeChat: subscribe-message reply (confirmed: " + resp.IsConfirm + ", set by a test)");
            MessageSubscribed?.Invoke(this, new WeChatResponseEventArgs<SubscribeMessageResp>(resp));
        }

        public void Initialize(string appId, string universalLink) => AppId = appId;

        public void RequestUserInfo()
        {
            if (installed)
            {
                // A new code each time, for the backend to exchange; it names the WeChat user, as WeChat's own servers would tell the backend.
                var code = weChatUser + "." + ++codes;
                Console.WriteLine("WeChat: sign-in requested; answered with auth code " + code);
                AuthorizationResponsed?.Invoke(this, new WeChatResponseEventArgs<AuthorizationResp>(new AuthorizationResp { ErrCode = ErrCode.SUCCESS, Code = code }));
                return;
            }
            Console.WriteLine("WeChat: sign-in requested; WeChat is not installed");
            AuthorizationResponsed?.Invoke(this, new WeChatResponseEventArgs<AuthorizationResp>(
                new AuthorizationResp { ErrCode = ErrCode.ErrCommon, Message = "WeChat is not installed" }));
        }

        public void RequestPay(PayReq req)
        {
            var paid = nextPayPaid;
            nextPayPaid = false;
            Console.WriteLine("WeChat: pay requested for prepay id " + req?.Prepayid + (paid ? "; paid (set by a test)" : "; unpaid"));
            Paid?.Invoke(this, new WeChatResponseEventArgs<PayResp>(
                paid ? new PayResp { ErrCode = ErrCode.SUCCESS } : new PayResp { ErrCode = ErrCode.ErrCommon, Message = "WeChat is not installed" }));
        }

        public void ShareMiniProgram(string webpageUrl, MiniprogramType miniprogramType, string userName, string path,
            string title, string description, byte[] thumbData)
        {
            Console.WriteLine("WeChat: share requested (" + title + "); WeChat is not installed");
            MessageSentToWX?.Invoke(this, new WeChatResponseEventArgs<SendMessageToWXResp>(
                new SendMessageToWXResp { ErrCode = ErrCode.ErrCommon, Message = "WeChat is not installed" }));
        }
    }
}
