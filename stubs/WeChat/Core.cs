// Stand-in for the WeChat SDK wrapper's WeChat.Core (not the package itself): the helper interface the
// app calls for sign-in, share and pay, and the requests, responses and codes it reads.
using System;
using WeChat.Core.Enums;
using WeChat.Core.Req;
using WeChat.Core.Resp;

namespace WeChat.Core
{
    public class WeChatResponseEventArgs<T> : EventArgs where T : BaseResp
    {
        public WeChatResponseEventArgs(T resp) => Resp = resp;

        public T Resp { get; }
    }

    public interface IWeChatHelper
    {
        bool IsWXAppInstalled { get; }

        event EventHandler<WeChatResponseEventArgs<AuthorizationResp>> AuthorizationResponsed;
        event EventHandler<WeChatResponseEventArgs<SendMessageToWXResp>> MessageSentToWX;
        event EventHandler<WeChatResponseEventArgs<SubscribeMessageResp>> MessageSubscribed;
        event EventHandler<WeChatResponseEventArgs<PayResp>> Paid;

        void Initialize(string appId, string universalLink);
        void RequestUserInfo();
        void RequestPay(PayReq req);
        void ShareMiniProgram(string webpageUrl, MiniprogramType miniprogramType, string userName, string path,
            string title, string description, byte[] thumbData);
    }
}

namespace WeChat.Core.Enums
{
    public enum MiniprogramType
    {
        Release = 0
    }
}

namespace WeChat.Core.Req
{
    public class PayReq
    {
        public string Partnerid { get; set; }
        public string Prepayid { get; set; }
        public string Package { get; set; }
        public string NonceStr { get; set; }
        public string TimeStamp { get; set; }
        public string Sign { get; set; }
    }
}

namespace WeChat.Core.Resp
{
    /// <summary>
    /// Only three codes; WeChat's own SDK also answers others, such as -4 when the user denies
    /// authorization.
    /// </summary>
    public enum ErrCode
    {
        SUCCESS = 0,
        ErrCommon = -1,
        USER_CANCEL = -2
    }

    public class BaseResp
    {
        public ErrCode ErrCode { get; set; }
        public string Message { get; set; }
    }

    public class AuthorizationResp : BaseResp
    {
        public string Code { get; set; }
    }

    public class PayResp : BaseResp
    {
    }

    public class SendMessageToWXResp : BaseResp
    {
    }

    public class SubscribeMessageResp : BaseResp
    {
        public bool IsConfirm { get; set; }
        public string OpenId { get; set; }
        public string TemplateId { get; set; }
        public int Scene { get; set; }
    }
}

namespace WeChat.Core.Data
{
    public class SubscribeMessageRequest
    {
        public string touser { get; set; }
        public string template_id { get; set; }
        public string url { get; set; }
        public string scene { get; set; }
        public string title { get; set; }
        public SubscribeMessageData data { get; set; }
    }

    public class SubscribeMessageData
    {
        public SubscribeMessageContent content { get; set; }
    }

    public class SubscribeMessageContent
    {
        public string value { get; set; }
        public string color { get; set; }
    }

    public class SubscribeMessageResponse
    {
        public int errcode { get; set; }
        public string errmsg { get; set; }
    }
}
