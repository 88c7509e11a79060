/*
 * Wraps the app's backend and chat-platform HTTP calls in static methods. Each one builds a
 * RestSharp request, sends it through AccessWebAPIAsync and returns a WebAPIResponse with the
 * server code, the unwrapped data, a message and any exception. AccessWebAPIAsync checks
 * connectivity, attaches the stored session cookie, unwraps the reply envelope and logs out
 * locally on not-logged-in codes. The login methods write the session id, ids, tokens and profile
 * into Settings.Instance, which later calls read, so a login must succeed before session-bound
 * calls. The upload methods drain records and report files kept locally, then delete or mark what
 * the server accepted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Plugin.Settings;
using RestSharp;
using SleepInterventionSystem.DAL;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Models;
using SleepInterventionSystem.Net.Api;
using SleepInterventionSystem.ViewModels;
using WeChat.Core.Data;
using WeChat.Core.Resp;
using Xamarin.Essentials;
using Xamarin.Forms.Internals;
using Coupon = SleepInterventionSystem.Models.Coupon;
using SubscribeMessageRequest = WeChat.Core.Data.SubscribeMessageRequest;

namespace SleepInterventionSystem.Helpers
{
    /// <summary>
    /// The class keeps almost no state of its own. Session data, tokens and the profile live in
    /// Settings.Instance, and pending uploads live in DbContext.Instance and under the app data
    /// directory. The only mutable field is the reentry flag used by InsertMattressReports.
    /// </summary>
    public static class WebAPIHelper
    {
        /// <summary>
        /// This ends with '/'. CallPopupMethod and the push-plan calls append paths that have no
        /// leading slash, so removing the trailing slash would join the host and path into a wrong
        /// address.
        /// </summary>
        public const string IXSATRO_URI = "https://www.ixsatro.example/";
        public const string IXSATRO_URI_HTTPS = "https://www.ixsatro.example/";
        internal const string IXSATRO_URI_WITHOUT_WWW = "http://ixsatro.example/";
        /// <summary>
        /// The endpoint methods below write out their full addresses rather than building on this
        /// constant, so changing it does not redirect them.
        /// </summary>
        public const string IXSATRO_APP_URI = "https://www.ixsatro.example/cloud-app-springboot";
        public const string FEEDBACK_AUDIO_URI = "http://ixsatro.example/audio/feedback/";
        public const string FEEDBACK_AUDIO_URI_IOS = "http://ixsatro.example/audio/feedback/";
        public const string AUDIO_URI = "http://ixsatro.example/audio/";
        public const string USER_AGREEMENT_URI = "https://www.ixsatro.example/vue-xm-examine/UserAgreement.html";
        public const string PRIVACY_AGREEMENT_URI = "https://www.ixsatro.example/vue-xm-examine/privacyAgreement.html";

        /// <summary>
        /// These are the values the server puts in the envelope's code field. AccessWebAPIAsync
        /// treats SUCCEED and WX_LOGIN_ACCESSTOKEN as success. It treats LOGIN_MSG_NOLOGIN and
        /// LOGIN_MSG_KICKOUT as a forced local logout, and every other value as an error whose
        /// server text becomes Message.
        /// </summary>
        public const int SUCCEED = 1;
        /// <summary>
        /// Together with LOGIN_MSG_KICKOUT, this also ends the record upload loop in
        /// InsertAppUserRecords early, because a logged-out session cannot send the rest.
        /// </summary>
        public const int LOGIN_MSG_NOLOGIN = -1;
        public const int LOGIN_MSG_KICKOUT = -2;
        public const int LOGIN_MSG_VCODE = -3;
        public const int LOGIN_MSG_USERNAME = -4;
        public const int LOGIN_MSG_PHONE_EXIT = -5;
        public const int LOGIN_MSG_SESSION = -6;
        public const int LOGIN_DATE_FORMAT = -7;
        public const int WX_LOGIN_ACCESSTOKEN = -8;
        public const int LOGIN_MSG_NO_PERMISSION = -9;
        public const int LOGIN_MSG_NEED_PAY = -10;
        public const int EXIST_MOBILE_PHONE = -12;

        /// <summary>
        /// This is the one path for all backend calls. It returns a response that is always
        /// non-null. Message is set on every failure and stays empty on success, and callers test
        /// Message or Code rather than catching exceptions.
        /// </summary>
        private static async Task<WebAPIResponse> AccessWebAPIAsync<T>(RestClient client, RestRequest request)
        {
            // The same response object is built up and returned on every path, including the early
            // no-network return. That is why a caller never has to handle a null result from this
            // method.
            var response = new WebAPIResponse();
            // With no internet, it returns before sending anything, so Code keeps its default
            // value and Exception stays null.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                response.Message = "请确认网络已连接";
                return response;
            }

            // Every request carries the session cookie captured during Login.
            request.AddCookie("JSESSIONID", Settings.Instance.JSESSIONID);
            // Failures that RestSharp records on the response are handled in the else branch
            // below. Exceptions that escape the call fall to the two catch blocks. Either way the
            // method returns normally.
            try
            {
                // The body is read into the RespBase<T> envelope, which carries code, msg and
                // data. T decides the type of data, and callers then pattern-match Response
                // against that same type to reach the payload.
                var resp = await client.ExecuteTaskAsync<RespBase<T>>(request);
                // The raw RestSharp response is kept on the result so that Login can read the
                // reply headers and take the session cookie from them.
                response.RestResponse = resp;
                // IsSuccessful is RestSharp's check that the call completed with a 2xx status. A
                // non-2xx reply goes to the else branch even if its body holds an envelope.
                if (resp.IsSuccessful)
                {
                    var respBase = resp.Data;
                    response.Code = respBase.code;
                    // Response is filled for every server code, not only success. A caller can
                    // therefore get data together with a non-empty Message, and Login relies on
                    // Response alone.
                    response.Response = respBase.data;
                    // A not-logged-in or kicked-out code logs the user out locally as a side
                    // effect of any call. WX_LOGIN_ACCESSTOKEN is handled like success and leaves
                    // Message empty.
                    switch (respBase.code)
                    {
                        case LOGIN_MSG_KICKOUT:
                        case LOGIN_MSG_NOLOGIN:
                            // Logout runs before the message is copied. Any endpoint, not just the
                            // login ones, can therefore clear the local session when the server
                            // reports it is gone.
                            Settings.Instance.Logout();
                            response.Message = respBase.msg;
                            break;
                        case WX_LOGIN_ACCESSTOKEN:
                        case SUCCEED:
                            break;
                        default:
                            response.Message = respBase.msg;
                            break;
                    }
                }
                else
                {
                    // A failed connection gets its own message. Every other transport failure
                    // reports RestSharp's error text.
                    if (resp.ErrorException is WebException wex && wex.Status == WebExceptionStatus.ConnectFailure)
                    {
                        response.Exception = wex;
                        response.Message = "网络连接失败";
                    }
                    else
                    {
                        response.Exception = resp.ErrorException;
                        response.Message = $"网络异常，异常信息：{resp.ErrorMessage}";
                    }
                }
            }
            catch (HttpRequestException hre)
            {
                // Setting Exception here matters to the upload loops, which treat a non-null
                // Exception as a transport failure and stop rather than discarding local data.
                response.Exception = hre;
                response.Message = "连接网络失败，请确认网络连接正常";
            }
            catch (Exception e)
            {
                // This also catches failures thrown while reading the envelope fields, and the
                // exception text becomes the user-facing message.
                response.Exception = e;
                response.Message = e.Message;
            }

            return response;
        }

        /// <summary>
        /// Signs in with only a uuid over GET. It goes through Login, so a reply with a user
        /// refreshes the session id, ids and profile, and starts the background profile fetch.
        /// </summary>
        public static async Task<WebAPIResponse> LoginAsync(string uuid)
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/login/login");
            var request = new RestRequest(Method.GET);
            request.AddParameter("uuid", uuid);

            var response = await Login(client, request);
            return response;
        }

        /// <summary>
        /// This is shared by all login, register and profile update calls. On a reply with a user,
        /// it stores the session id, the ids and a fresh UserModel.
        /// </summary>
        private static async Task<WebAPIResponse> Login(RestClient client, RestRequest request, bool updateUserInfo = true)
        {
            // LoginResp is the data type for every login-style endpoint. Register, phone and
            // password login, code login and profile update all share this parsing.
            var response = await AccessWebAPIAsync<LoginResp>(client, request);
            // Settings are changed only when the envelope carried a LoginResp with a user,
            // whatever its code. On a transport failure Response stays unset, so stored
            // credentials are left alone.
            if (response.Response is LoginResp loginResp)
            {
                if (loginResp.user != null)
                {
                    // The null-conditional makes a missing header list compare as false, so the
                    // header scan is skipped and the previous session id stays stored.
                    if (response.RestResponse.Headers?.Count > 0)
                    {
                        var sb = new System.Text.StringBuilder();
                        // The values of all headers are joined and searched for the session cookie
                        // text.
                        response.RestResponse.Headers.ForEach(h => sb.Append(h.Value.ToString()));
                        // Header values are joined with no separator. The search below therefore
                        // looks at one long string, and the cookie is found in whichever header
                        // value holds it.
                        var content = sb.ToString();
                        // If no header mentions the cookie name, the previously stored JSESSIONID
                        // is kept and used on later requests.
                        if (content.IndexOf("JSESSIONID") != -1)
                        {
                            // Skips "JSESSIONID=" (11 characters) and keeps the text up to the
                            // next ';'. For example, "JSESSIONID=ab12; Path=/" gives "ab12". If no
                            // ';' follows, Substring throws.
                            var temp = content.Substring(content.IndexOf("JSESSIONID") + 11);
                            if (!string.IsNullOrEmpty(temp))
                            {
                                Settings.Instance.JSESSIONID = temp.Substring(0, temp.IndexOf(';'));
                            }
                        }
                    }

                    // The new ids replace the old ones before the background fetches start,
                    // because GetUserInfo, GetUserQRCode and GetCoupons all read
                    // Settings.Instance.UUID.
                    Settings.Instance.OpenId = loginResp.user.app_openid;
                    Settings.Instance.UUID = loginResp.user.uuid;
                    // A new UserModel replaces the stored one on every login reply with a user. A
                    // null gender maps to the Gender value for 0, and the birth comes in seconds.
                    // BindWeChat only reflects whether a chat access token is already stored, so
                    // the code-exchange login must store its tokens before it calls this.
                    Settings.Instance.User = new UserModel
                    {
                        UserName = loginResp.user.user_name,
                        NickName = loginResp.user.nick_name,
                        UserLogo = loginResp.user.user_logo,
                        Gender = (Gender)(loginResp.user.user_gender is null ? 0 : (int)loginResp.user.user_gender),
                        MobilePhone = loginResp.user.user_phone,
                        Birth = ConvertSecondsToDateTime(loginResp.user.user_birth),
                        Address = AddressHelper.GetAddress(loginResp.user.user_location),
                        Education = loginResp.user.user_education,
                        BindWeChat = !string.IsNullOrEmpty(Settings.Instance.AccessToken)
                    };
                    // The three follow-up calls run on a thread-pool task that is not awaited.
                    // Login returns before they finish, and their results and failures are not
                    // seen by the caller. Inside the task they run one after another in the order
                    // shown.
                    if (updateUserInfo)
                    {
                        // 异步获取用户其他信息
                        _ = Task.Run(async () =>
                        {
                            await GetUserInfo();
                            await GetUserQRCode();
                            await GetCoupons(Settings.Instance.UUID);
                        });
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Exchanges a chat-platform authorisation code plus phone details for access tokens
        /// through the backend. It then chains into the uuid login.
        /// </summary>
        public static async Task<WebAPIResponse> LoginAsync(string code, string phoneSys, string phoneVersion,
            string phoneBrand, string phoneModel, string phoneIMEI)
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/weixinapp/getAccessTokenByCode");
            var request = new RestRequest(Method.GET);
            request.AddParameter("code", code);
            request.AddParameter("phoneSys", phoneSys);
            request.AddParameter("phoneVersion", phoneVersion);
            request.AddParameter("phoneBrand", phoneBrand);
            request.AddParameter("phoneModel", phoneModel);
            request.AddParameter("phoneImei", phoneIMEI);

            var response = await AccessWebAPIAsync<GetAccessTokenByCodeResp>(client, request);
            // When the exchange fails, the exchange's own response is returned and the stored
            // tokens are left as they were.
            if (response.Response is GetAccessTokenByCodeResp getAccessTokenByCodeResp)
            {
                Settings.Instance.AccessToken = getAccessTokenByCodeResp.access_token;
                Settings.Instance.ExpiresIn = getAccessTokenByCodeResp.expires_in;
                Settings.Instance.RefreshToken = getAccessTokenByCodeResp.refresh_token;
                // A successful code exchange stores the chat tokens and then logs in with the uuid
                // the server returned. The final response is the login's response.
                response = await LoginAsync(getAccessTokenByCodeResp.uuid);
            }

            return response;
        }


        /// <summary>
        /// Fetches the server's view of the signed-in user. With no stored uuid it returns a blank
        /// response without sending anything, and Message is empty in that case too.
        /// </summary>
        public static async Task<WebAPIResponse> GetUserInfo()
        {
            // A blank response here has an empty Message, so callers that test only Message cannot
            // tell a skipped call from a successful one.
            if (string.IsNullOrEmpty(Settings.Instance.UUID))
            {
                return new WebAPIResponse();
            }

            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/hcService/getUserinfo");
            var request = new RestRequest(Method.GET);
            request.AddParameter("userUuid", Settings.Instance.UUID);
            var response = await AccessWebAPIAsync<GetUserInfoResp>(client, request);
            if (response.Response is GetUserInfoResp getUserInfoResp)
            {
                // Only valid_date is taken from the user info, as a side effect. It refreshes the
                // stored subscription validity.
                Settings.Instance.UpdateValidDate(getUserInfoResp.eUser.valid_date);
            }

            return response;
        }

        /// <summary>
        /// A new RestRequest defaults to GET in RestSharp, so this is a GET with no parameters.
        /// </summary>
        public static async Task<WebAPIResponse> CheckUpdate()
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/update/findESleepAppUpdate");
            var request = new RestRequest();
            var response = await AccessWebAPIAsync<FindESleepAppUpdateResp>(client, request);
            // A reply without an update is reported as a null Response, so callers can treat null
            // as "no update".
            if (response.Response is FindESleepAppUpdateResp { update: null })
            {
                response.Response = null;
            }

            return response;
        }

        /// <summary>
        /// Sends the three stored token values back to the backend for renewal. This only makes
        /// sense after a chat-platform login has stored them.
        /// </summary>
        public static async Task<WebAPIResponse> RefreshToken()
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/weixinapp/refreshAccessToken");
            var request = new RestRequest(Method.GET);
            request.AddParameter("accessToken", Settings.Instance.AccessToken);
            request.AddParameter("openID", Settings.Instance.OpenId);
            request.AddParameter("refreshToken", Settings.Instance.RefreshToken);

            var response = await AccessWebAPIAsync<RefreshAccessTokenResp>(client, request);
            if (response.Response is RefreshAccessTokenResp refreshAccessTokenResp)
            {
                // Any timeout text means the refresh token expired. Clearing User forces the user
                // to sign in again.
                if (!string.IsNullOrEmpty(refreshAccessTokenResp.refresh_token_timeout))
                {
                    // Only User is cleared. The old tokens stay in settings.
                    Settings.Instance.User = null;
                }
                else
                {
                    // Tokens are replaced only when all three come back non-empty, so a partial
                    // reply keeps the old set.
                    if (!string.IsNullOrEmpty(refreshAccessTokenResp.access_token) &&
                        !string.IsNullOrEmpty(refreshAccessTokenResp.refresh_token) &&
                        !string.IsNullOrEmpty(refreshAccessTokenResp.openid))
                    {
                        Settings.Instance.AccessToken = refreshAccessTokenResp.access_token;
                        // ExpiresIn is copied along with the others, but it is not part of the
                        // non-empty check above.
                        Settings.Instance.ExpiresIn = refreshAccessTokenResp.expires_in;
                        Settings.Instance.RefreshToken = refreshAccessTokenResp.refresh_token;
                        Settings.Instance.OpenId = refreshAccessTokenResp.openid;
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Sends the help-desk subscription message straight to the chat platform's public API with
        /// the stored base access token. forceRefreshToken allows at most one token fetch, either
        /// before the first send or as a retry after an error reply.
        /// </summary>
        public static async Task<WebAPIResponse> SubscribeHelpMessage(SubscribeMessageResp subscribeMessageResp, bool forceRefreshToken)
        {
            var response = new WebAPIResponse();
            // The base token is fetched up front only when none is stored and forcing is allowed.
            // Forcing is then turned off so the retry below cannot run again.
            if (string.IsNullOrEmpty(Settings.Instance.BaseAccessToken) && forceRefreshToken)
            {
                // If the token fetch reports a message, that failure is returned without trying to
                // send.
                response = await GetBaseAccessTokenAsync();
                if (!string.IsNullOrEmpty(response.Message))
                {
                    return response;
                }

                forceRefreshToken = false;
            }

            // The base access token goes in the query string, as the chat API expects. The value
            // read here is the one stored at this moment, so a token fetched above is already in
            // place.
            var client = new RestClient("https://api.weixin.qq.com/cgi-bin" +
                                        "/message/template/subscribe?access_token=" +
                                        Settings.Instance.BaseAccessToken);
            var request = new RestRequest();
            request.Method = Method.POST;
            request.RequestFormat = DataFormat.Json;
            // Every field except touser, template_id and scene is fixed. scene is the enum's
            // numeric value written as text, for example an enum value of 3 is sent as "3".
            request.AddJsonBody(new SubscribeMessageRequest
            {
                touser = subscribeMessageResp.OpenId,
                template_id = subscribeMessageResp.TemplateId,
                url = "https://ixsatro.example/vue-examine/erweima.html",
                scene = ((int)subscribeMessageResp.Scene).ToString(),
                title = "客服入口",
                data = new SubscribeMessageData
                {
                    content = new SubscribeMessageContent
                    {
                        value = "点击卡片关注客服",
                        color = "#000000"
                    }
                }

            });
            // The session cookie is added here as for every other call, because this request still
            // goes through the shared path.
            response = await AccessWebAPIAsync<SubscribeMessageResponse>(client, request);
            if (response.Response is SubscribeMessageResponse subscribeMessageResponse)
            {
                // Success needs both errcode 0 and errmsg exactly "ok". Any other mix is treated
                // as an error reply.
                if (subscribeMessageResponse.errcode != 0 || subscribeMessageResponse.errmsg != "ok")
                {
                    // On an error reply, this gets a new base token and tries exactly once more
                    // with forcing off, which bounds the recursion to one level.
                    if (forceRefreshToken)
                    {
                        // The token fetch's own result is not checked. The retry runs either way,
                        // and its response replaces this one.
                        await GetBaseAccessTokenAsync();
                        response = await SubscribeHelpMessage(subscribeMessageResp, false);
                    }
                    else
                    {
                        // With no retry left, the platform's errmsg becomes the message the caller
                        // sees.
                        response.Message = subscribeMessageResponse.errmsg;
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Asks the backend for a base access token. The token is stored only when the reply's
        /// success flag is true; otherwise the old token stays. The returned Message can be empty
        /// even when success was false, because only the envelope code sets it.
        /// </summary>
        public static async Task<WebAPIResponse> GetBaseAccessTokenAsync()
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/weixinapp/getBaseAccessToken");
            var request = new RestRequest(Method.GET);
            var webAPIResp = await AccessWebAPIAsync<GetBaseAccessTokenResp>(client, request);
            if (webAPIResp.Response is GetBaseAccessTokenResp respBaseAccessToken)
            {
                if (respBaseAccessToken.success)
                {
                    Settings.Instance.BaseAccessToken = respBaseAccessToken.base_access_token;
                }
            }

            return webAPIResp;
        }

        /// <summary>
        /// Returns the service list as HCServiceListResp in Response. Nothing is stored locally.
        /// </summary>
        public static async Task<WebAPIResponse> GetHCServiceList()
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/hcService/getHcServiceList");
            var request = new RestRequest(Method.GET);

            var response = await AccessWebAPIAsync<HCServiceListResp>(client, request);
            return response;
        }

        /// <summary>
        /// Creates a payment order for one service. The request has the default GET method, so
        /// these parameters travel in the query string. orderType is always 5, and the stored open
        /// id and uuid identify the payer.
        /// </summary>
        public static async Task<WebAPIResponse> HCPayOrder(int serviceId)
        {
            var request = new RestRequest();
            request.AddParameter("serviceId", serviceId);
            request.AddParameter("orderType", 5);
            request.AddParameter("appOpenId", Settings.Instance.OpenId);
            request.AddParameter("uuid", Settings.Instance.UUID);
            var response = await AccessWebAPIAsync<HCPayOrderRespData>(new RestClient("https://www.ixsatro.example/cloud-app-springboot/payment/hcWxPayOrder"), request);
            return response;
        }

        /// <summary>
        /// Uses the same payment endpoint and fixed orderType as HCPayOrder, but sends table_code
        /// and test_id instead of serviceId.
        /// </summary>
        public static async Task<WebAPIResponse> HCXJPayOrder(string tableCode,int testId)
        {
            var request = new RestRequest();
            request.AddParameter("uuid", Settings.Instance.UUID);
            request.AddParameter("orderType", 5);
            request.AddParameter("table_code", tableCode);
            request.AddParameter("test_id", testId);
            request.AddParameter("appOpenId", Settings.Instance.OpenId);
            var response = await AccessWebAPIAsync<HCPayOrderRespData>(new RestClient("https://www.ixsatro.example/cloud-app-springboot/payment/hcWxPayOrder"), request);
            return response;
        }

        /// <summary>
        /// This bypasses AccessWebAPIAsync, so it sends no session cookie and does no network check
        /// or logout handling.
        /// </summary>
        private static async Task<WebAPIResponse> HCPayOrderInner(RestRequest request)
        {

            var response = new WebAPIResponse();
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/payment/hcWxPayOrder");
            try
            {
                // The envelope here is HCPayOrderResp, whose error text field is message rather
                // than msg. That is why it is unwrapped by hand instead of through RespBase.
                var resp = await client.ExecuteTaskAsync<HCPayOrderResp>(request);
                if (resp.IsSuccessful)
                {
                    var data = resp.Data;
                    if (data.code != SUCCEED)
                    {
                        response.Message = data.message;
                    }

                    // data is copied even when the code is not SUCCEED, matching how the shared
                    // path fills Response.
                    response.Response = data.data;
                }
                else
                {
                    // This is the only place that reports the HTTP status code in the message.
                    // Connectivity failures that RestSharp records land here too.
                    response.Message = $"服务器状态异常，状态码：{resp.StatusCode}";
                }
            }
            catch (HttpRequestException)
            {
                response.Message = "请确认网络连接正常";
            }
            catch (Exception ex)
            {
                response.Message = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Queries one order by its trade number. Success means Message stays empty and the user
        /// info has been refreshed.
        /// </summary>
        public static async Task<WebAPIResponse> CheckPayOrder(string outTradeNo)
        {
            var response = new WebAPIResponse();
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/payment/orderQuery");
            var request = new RestRequest(Method.GET);
            request.AddParameter("out_trade_no", outTradeNo);

            // Success needs both the call result and the trade state to be SUCCESS. After payment
            // the user info is refreshed so the new validity date is picked up.
            response = await AccessWebAPIAsync<CheckPayOrderRespData>(client, request);
            // The as-cast gives null on transport failure or an empty payload. In that case the
            // message from the shared path is returned unchanged.
            var checkPayOrderRespData = response.Response as CheckPayOrderRespData;
            if (checkPayOrderRespData != null)
            {
                // The call result is checked before the trade state. A failed query reports
                // err_code_des, and a successful query of an unpaid order reports
                // trade_state_desc.
                if (checkPayOrderRespData.result_code != "SUCCESS")
                {
                    response.Message = checkPayOrderRespData.err_code_des;
                }
                else if (checkPayOrderRespData.trade_state != "SUCCESS")
                {
                    response.Message = checkPayOrderRespData.trade_state_desc;
                }
                else
                {
                    // The refresh result is not merged into the returned response. A failure here
                    // leaves Message empty even though the stored validity date was not updated.
                    await GetUserInfo();
                }
            }

            return response;
        }

        /// <summary>
        /// audioPlanMode is sent as the flag parameter, next to the uuid whose scheme is wanted.
        /// </summary>
        public static async Task<WebAPIResponse> GetSleepScheme(int audioPlanMode, string uuid)
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/scheme/getSleepScheme");
            var request = new RestRequest(Method.GET);
            request.AddParameter("flag", audioPlanMode);
            request.AddParameter("uuid", uuid);
            var response = await AccessWebAPIAsync<SleepSchemeResponse>(client, request);
            return response;
        }

        /// <summary>
        /// The reply data is not used, so object is the envelope's data type and only Code, Message
        /// and Exception matter to the caller.
        /// </summary>
        private static async Task<WebAPIResponse> InsertAppUserRecord(AppUserRecord appUserRecord)
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/appUserRecord/insertAppUserRecord");
            var request = new RestRequest(Method.POST);
            request.AddJsonBody(appUserRecord);
            var response = await AccessWebAPIAsync<object>(client, request);
            return response;
        }

        /// <summary>
        /// Pending records are sent one at a time in stored order. The loop stops at the first
        /// transport error or logout code. Records that return any other non-success code still
        /// count as sent and are deleted.
        /// </summary>
        public static async Task<WebAPIResponse> InsertAppUserRecords()
        {
            // This stays null when there are no pending records.
            WebAPIResponse response = null;
            // Pending records come from the local database. An empty list skips the network
            // entirely and returns null.
            var appUserRecords = await DbContext.Instance.GetAppUserRecords();
            if (appUserRecords.Count > 0)
            {
                var succeedAppUserRecords = new List<AppUserRecord>();
                for (var i = 0; i < appUserRecords.Count; i++)
                {
                    response = await InsertAppUserRecord(appUserRecords[i]);
                    if (response.Exception != null || response.Code == LOGIN_MSG_NOLOGIN ||
                        response.Code == LOGIN_MSG_KICKOUT)
                    {
                        break;
                    }
                    else
                    {
                        succeedAppUserRecords.Add(appUserRecords[i]);
                    }
                }

                if (succeedAppUserRecords.Count > 0)
                {
                    // Deletion happens once, after the loop. Records after a break stay in the
                    // database and are sent again on the next call.
                    await DbContext.Instance.DeleteAppUserRecords(succeedAppUserRecords);
                }
            }

            // The result is the response of the last record tried, whether it succeeded or stopped
            // the loop.
            return response;
        }

        /// <summary>
        /// The task from AccessWebAPIAsync is returned directly with no await. Callers that await
        /// it see the same result as with the async wrappers.
        /// </summary>
        public static Task<WebAPIResponse> InsertAppLog(string uuid, string message)
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/appUserRecord/insertAppErrorLog");
            var request = new RestRequest(Method.POST);
            request.AddJsonBody(new InsertAppLogReq { user_uuid = uuid, error = message });

            return AccessWebAPIAsync<object>(client, request);
        }

        public static Task<WebAPIResponse> SendVCode(string mobilePhone)
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/login/sendVcode");
            var request = new RestRequest(Method.GET);
            request.AddParameter("mobilePhone", mobilePhone);

            return AccessWebAPIAsync<object>(client, request);
        }

        /// <summary>
        /// Binds a phone number to a user, checked with the one-time code sent earlier by
        /// SendVCode.
        /// </summary>
        public static async Task<WebAPIResponse> BindMobilePhone(string userUuid, string mobilePhone, string vCode)
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/login/bindMobilePhone");
            var request = new RestRequest(Method.POST);
            request.AddParameter("userUuid", userUuid);
            request.AddParameter("mobilePhone", mobilePhone);
            request.AddParameter("vcode", vCode);

            var response = await AccessWebAPIAsync<BindMobilePhoneResp>(client, request);
            // The stored phone number is updated only on SUCCEED. Any other code leaves the local
            // profile unchanged.
            if (response.Code == SUCCEED)
            {
                Settings.Instance.UpdateMobilePhone(mobilePhone);
            }

            return response;
        }

        /// <summary>
        /// Merges two user accounts on the server. has_wechat is sent as "1" only when true and is
        /// left out otherwise. The local settings are not touched, so a fresh login or profile
        /// fetch is needed to see the merged account.
        /// </summary>
        public static async Task<WebAPIResponse> MergeAccount(string org_user_uuid, string src_user_uuid, bool has_wechat)
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/login/mergeAccount");
            var request = new RestRequest(Method.POST);
            request.AddParameter("orgUserUuid", org_user_uuid);
            request.AddParameter("srcUserUuid", src_user_uuid);
            if (has_wechat)
            {
                request.AddParameter("has_wechat", "1");
            }
            var response = await AccessWebAPIAsync<object>(client, request);
            return response;
        }

        /// <summary>
        /// A page or pageSize of 0 and isUsed of -1 mean the value is left out. overdue is sent
        /// only when asking for unused coupons (isUsed 0).
        /// </summary>
        public static async Task<WebAPIResponse> GetCoupons(string uuid, int page = 0, int pageSize = 0, int isUsed = -1, bool overdue = false)
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/coupon/getCoupons");
            var request = new RestRequest(Method.POST);
            // The uuid is passed in rather than read from settings, so coupons can be fetched for
            // the uuid just stored by Login.
            request.AddParameter("userUuid", uuid);
            if (page > 0)
            {
                request.AddParameter("page", page);
            }

            if (pageSize > 0)
            {
                request.AddParameter("pageSize", pageSize);
            }

            if (isUsed > -1)
            {
                request.AddParameter("isUsed", isUsed);
                if (isUsed == 0)
                {
                    // overdue is added as a boolean parameter, and only together with isUsed 0.
                    request.AddParameter("overdue", overdue);
                }
            }

            var response = await AccessWebAPIAsync<GetCouponsResp>(client, request);
            if (response.Response is GetCouponsResp getCouponsResp)
            {
                // Whatever list the reply holds is handed to UpdateCoupons, including a single
                // page when page and pageSize were given.
                Settings.Instance.UpdateCoupons(getCouponsResp.coupons);
            }

            return response;
        }

        /// <summary>
        /// Redeems one coupon by its code. The stored coupon list is not refreshed here.
        /// </summary>
        public static async Task<WebAPIResponse> UseCoupon(string couponCode)
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/coupon/useCoupon");
            var request = new RestRequest(Method.POST);
            request.AddParameter("couponCode", couponCode);
            var response = await AccessWebAPIAsync<object>(client, request);
            return response;
        }

        /// <summary>
        /// Set for the duration of one InsertMattressReports pass. InsertMattressReport neither
        /// reads nor sets it, so a single upload can run while a pass is active.
        /// </summary>
        private static bool _isInsertMattressReport;
        /// <summary>
        /// Sends a whole report as a JSON body with an explicit content type. On success the server
        /// reply carries the report_id that the raw files are later attached to.
        /// </summary>
        public static async Task<WebAPIResponse> SubmitMattressData(MattressReport mattressReport)
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/mattress/submitMattressData");
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-type", "application/json");
            var json = JsonConvert.SerializeObject(mattressReport);
            request.AddParameter("application/json", json, ParameterType.RequestBody);
            var response = await AccessWebAPIAsync<SubmitMattressDataResp>(client, request);
            // A transport failure is wrapped with the call name and passed to the crash reporter.
            // A server error code alone is not reported here.
            if (response.Exception != null)
            {
                BuglyHelper.CatchException(new Exception("SubmitMattressData failed.", response.Exception));
            }

            return response;
        }

        /// <summary>
        /// This is the minimum span between start and end time, shared by both report upload
        /// methods.
        /// </summary>
        private const int MIN_MILLISECONDS_UPLOAD = 600000;
        /// <summary>
        /// Runs one upload pass in two stages. First it retries raw-file folders left by earlier
        /// failures, then it goes through stored reports in database order. The result is the last
        /// response produced, or a blank one when nothing was sent.
        /// </summary>
        public static async Task<WebAPIResponse> InsertMattressReports()
        {
            var response = new WebAPIResponse();
            // This is a reentry guard: a second call made while an upload pass is running returns
            // an empty response at once. The flag is a plain static bool and is cleared only at
            // the very end, so an exception thrown between here and there leaves every later call
            // returning early.
            if (_isInsertMattressReport)
            {
                return response;
            }

            _isInsertMattressReport = true;
            // Folders under ReportFiles/Upload hold raw files from earlier failed uploads, one
            // folder per server report id. They are retried before any new report is sent.
            var dir = Path.Combine(FileSystem.AppDataDirectory, "ReportFiles", "Upload");
            // If the folder does not exist, nothing has failed before and the pass goes straight
            // to the stored reports.
            if (Directory.Exists(dir))
            {
                var dirs = Directory.GetDirectories(dir);
                foreach (var directory in dirs)
                {
                    var fileData = Directory.GetFiles(directory);
                    if (fileData.Length == 0)
                    {
                        // An empty folder has nothing to retry and is removed so it is not visited
                        // again.
                        Directory.Delete(directory, true);
                        continue;
                    }

                    // The folder name is the server report id. If the name doesn't parse, reportId
                    // stays 0 and the files are still sent.
                    _ = long.TryParse(new DirectoryInfo(directory).Name, out long reportId);
                    // Only raw files are sent here. The single file argument is null, so every
                    // file in the folder goes under the orgFiles name.
                    response = await SubmitMattressFile(reportId, null, fileData);
                    if (response.Code == SUCCEED && response.Exception == null)
                    {
                        // The folder is deleted only on SUCCEED with no exception. Both are needed
                        // because a failed network check leaves Exception null without giving
                        // SUCCEED.
                        Directory.Delete(directory, true);
                    }
                    else
                    {
                        App.LogService.WriteError(response.Exception, "Upload local org_files failed.");
                        // The first failure stops the retry pass, so the remaining folders wait
                        // for the next run and keep their upload order.
                        break;
                    }
                }
            }

            // Reports are read after the folder retry. A folder that failed above still lets the
            // stored reports be tried.
            var mattressReports = await DbContext.Instance.GetMattressReports();
            if (mattressReports.Count > 0)
            {
                var deleteMattressReports = new List<MattressReport>();
                var uploadMattressReports = new List<MattressReport>();
                var currentProject = Settings.Instance.CurrentProject;
                // The fixed arguments for SleepAssessment are used for every report in this pass.
                const int sleep_type = 2;
                const bool is_unite = false;
                var sleepAssessment = new Sleep.SleepAssessment(sleep_type, is_unite);
                // The handler below captures this variable, not a copy. The loop assigns each
                // report here before calling Stop, so the handler writes its results into the
                // report being processed.
                MattressReport mattressReport = null;
                var calculateDataCompleted = false;
                // totalDelay caps how long one report waits for SleepAssessment. currentDelay
                // counts up toward it in 500 ms steps and is reset per report.
                var totalDelay = TimeSpan.FromSeconds(30);
                var currentDelay = TimeSpan.Zero;
                // Runs when SleepAssessment.Stop finishes a report. The loop below waits on
                // calculateDataCompleted, which is set at the end of this handler even when the
                // report or its base is null, so the wait ends as soon as the handler has run
                // once.
                sleepAssessment.Sleep_Stop_Event += mattressReportBase =>
                {
                    // When Stop reports nothing, the report keeps its stored fields and only the
                    // completion flag is set.
                    if (mattressReport is not null && mattressReportBase != null)
                    {
                        if (!string.IsNullOrEmpty(mattressReportBase.period_json))
                        {
                            // 状态周期
                            var periodsJson = JsonConvert.DeserializeObject<List<ESleep.DAL.StatusData1>>(mattressReportBase.period_json);
                            var periodData = new List<ESleep.DAL.StatusData2>();
                            TimeSpan totalMinMove = TimeSpan.Zero, totalSpan = TimeSpan.Zero;
                            // Adds up the time spent in each status into periodData and builds the
                            // sleep total from statuses 0 to 3. Each entry's time holds a start at
                            // [0] and an end at [1].
                            for (var i = 0; i < periodsJson.Count; i++)
                            {
                                // totalSpan holds only the current period's length, so each pass
                                // reuses it and it is never a running total.
                                totalSpan = MattressReportSaver.SubtractTimeSpan(periodsJson[i].time[0], periodsJson[i].time[1]);
                                // Entries are grouped by status through a linear search of the
                                // list built so far. periodData ends with one entry per distinct
                                // status, holding that status's summed time.
                                var data = periodData.FirstOrDefault(p => p.status == periodsJson[i].status);
                                if (data != null)
                                {
                                    // TimeSpan is immutable, so Add returns a new value and the
                                    // result must be assigned back.
                                    data.time = data.time.Add(totalSpan);
                                }
                                else
                                {
                                    periodData.Add(new ESleep.DAL.StatusData2
                                    {
                                        status = periodsJson[i].status,
                                        time = totalSpan
                                    });
                                }
                                // A sleep period of status 0 to 3 that sits between two status 4
                                // periods and lasts under 10 minutes is treated as turning over
                                // and left out of sleep_hour. The first and last periods are
                                // always counted because they have no neighbour on one side.
                                if (periodsJson[i].status is >= 0 and <= 3)
                                {
                                    // 过滤翻身数据
                                    if (i > 0 && i < periodsJson.Count - 1 &&
                                        periodsJson[i - 1].status == 4 &&
                                        periodsJson[i + 1].status == 4 &&
                                        totalSpan < TimeSpan.FromMinutes(10))
                                    {
                                    }
                                    else
                                    {
                                        totalMinMove = totalMinMove.Add(totalSpan);
                                    }
                                }
                            }

                            // period_data gets the summed time per status built above. period_json
                            // gets the re-serialized input list.
                            mattressReport.period_json = JsonConvert.SerializeObject(periodsJson);
                            mattressReport.period_data = JsonConvert.SerializeObject(periodData);
                            // Example: sleep periods of 3 h and 1.5 h plus a 5-minute one between
                            // two status 4 periods give sleep_hour 4.5.
                            mattressReport.sleep_hour = (float)totalMinMove.TotalHours;
                        }

                        if (!string.IsNullOrEmpty(mattressReportBase.heart_points))
                        {
                            // A value is copied only when non-empty, so an empty result never
                            // blanks data the stored report already had. The same applies to
                            // breath points and breath warnings below.
                            mattressReport.heart_points = mattressReportBase.heart_points;
                        }

                        if (!string.IsNullOrEmpty(mattressReportBase.breath_points))
                        {
                            mattressReport.breath_points = mattressReportBase.breath_points;
                        }

                        if (!string.IsNullOrEmpty(mattressReportBase.heart_warn))
                        {
                            var heartWarnStatusesJson = JsonConvert.DeserializeObject<List<ESleep.DAL.HeartWarnStatusData>>(mattressReportBase.heart_warn);
                            // Entries are picked by status only. Count and each Sum walk the
                            // parsed list again, which is fine for the short lists this holds.
                            var fastHeartWarnStatusData = heartWarnStatusesJson.Where(h => h.status == 1);
                            if (fastHeartWarnStatusData.Count() > 0)
                            {
                                // This is the average rate over the fast-heart (status 1) entries,
                                // weighted by their hit counts. Example: hrAvg 110 over 10 hits
                                // and 120 over 30 hits give (1100 + 3600) / 40 = 117.5, stored as
                                // 117. If every hrTimes is zero the divisor is zero.
                                mattressReport.fast_heart_avg = (int)(fastHeartWarnStatusData.Sum(h => h.hrAvg * h.hrTimes) /
                                                                      fastHeartWarnStatusData.Sum(h => h.hrTimes));
                            }

                            var slowHeartStatusData = heartWarnStatusesJson.Where(h => h.status == 2);
                            if (slowHeartStatusData.Count() > 0)
                            {
                                // This uses the same weighted average for slow-heart entries
                                // (status 2).
                                mattressReport.slow_heart_avg = (int)(slowHeartStatusData.Sum(h => h.hrAvg * h.hrTimes) /
                                                                      slowHeartStatusData.Sum(h => h.hrTimes));
                            }
                        }
                        if (!string.IsNullOrEmpty(mattressReportBase.breath_warn))
                        {
                            mattressReport.breath_warn = mattressReportBase.breath_warn;
                        }
                    }

                    // Set last so the waiting loop resumes only after every field above has been
                    // written.
                    calculateDataCompleted = true;
                };

                for (var i = 0; i < mattressReports.Count; i++)
                {
                    // The captured variable is updated before the HasUpload check. It always names
                    // the current report, even for reports that skip the assessment.
                    mattressReport = mattressReports[i];
                    // Reports not yet uploaded are either sent or, if too short, deleted. Uploaded
                    // ones are only checked for age.
                    if (!mattressReports[i].HasUpload)
                    {
                        // Reports shorter than MIN_MILLISECONDS_UPLOAD (600000 ms, that is 10
                        // minutes) are never uploaded. They are dropped from the database instead.
                        if (mattressReports[i].end_time.Subtract(mattressReports[i].start_time) >= TimeSpan.FromMilliseconds(MIN_MILLISECONDS_UPLOAD))
                        {
                            
                            // Stored reports whose derived data was not yet calculated are run
                            // through SleepAssessment from their raw series first. Any error there
                            // is swallowed, and the report is uploaded as it stands.
                            if (!mattressReports[i].CalculateDataCompleted &&
                                !string.IsNullOrEmpty(mattressReports[i].Bed_Real_Time_Complex_Collection))
                            {
                                try
                                {
                                    // The raw series is stored as a JSON array of numbers. A parse
                                    // failure jumps to the empty catch, so that report is sent
                                    // without derived fields.
                                    var complex_collection = JsonConvert.DeserializeObject<List<double>>(mattressReports[i].Bed_Real_Time_Complex_Collection);
                                    // Both wait variables are reset before Stop. A flag left set
                                    // by the previous report would otherwise end this wait at
                                    // once.
                                    calculateDataCompleted = false;
                                    currentDelay = TimeSpan.Zero;
                                    // If Stop raises its event before returning, the flag is
                                    // already set and the wait loop below does not run. If it
                                    // raises it later, the loop waits for it.
                                    sleepAssessment.Stop(mattressReport, complex_collection);
                                    // Polls every 500 ms for up to 30 s, about 60 checks. On
                                    // timeout the report goes out without the derived fields.
                                    while (!calculateDataCompleted && currentDelay < totalDelay)
                                    {
                                        // The await yields control, which lets an event raised
                                        // later on another context set the flag between checks.
                                        await Task.Delay(500);
                                        currentDelay = currentDelay.Add(TimeSpan.FromMilliseconds(500));
                                    }
                                }
                                catch
                                {

                                }
                            }
                            // A report with no mattress id takes the first bound mattress from
                            // settings, if there is one.
                            if (string.IsNullOrEmpty(mattressReport.mattress_id))
                            {
                                // Only the first device whose type is Mattress is used. Its UUID
                                // and current version are copied into the report before sending.
                                var deviceSetting = Settings.Instance.DeviceSettings.FirstOrDefault(bd => bd.DeviceType == DeviceType.Mattress);
                                if (deviceSetting is not null)
                                {
                                    mattressReport.mattress_id = deviceSetting.UUID;
                                    mattressReport.mattress_version = deviceSetting.CurrentVersion;
                                }
                            }
                            response = await SubmitMattressData(mattressReports[i]);
                            // Both the code and a null Exception are required, as in the folder
                            // retry above.
                            if (response.Code == SUCCEED && response.Exception == null)
                            {
                                // A report that ended 7 or more days ago is deleted once uploaded;
                                // a newer one is kept and marked HasUpload.
                                if (DateTime.Now.Subtract(mattressReports[i].end_time).TotalDays >= 7)
                                {
                                    deleteMattressReports.Add(mattressReports[i]);
                                }
                                else
                                {
                                    mattressReports[i].HasUpload = true;
                                    uploadMattressReports.Add(mattressReports[i]);
                                }

                                // Raw files are sent only when the reply carried a
                                // SubmitMattressDataResp and the export root is set. Otherwise the
                                // local folder stays where it is.
                                if (response.Response is SubmitMattressDataResp submitMattressDataResp
                                    && !string.IsNullOrEmpty(ExportRecordViewModel.Root))
                                {
                                    // Raw files sit in a folder named after the local report Id
                                    // under the export root.
                                    var directory = Path.Combine(ExportRecordViewModel.Root,
                                        mattressReports[i].Id.ToString());
                                    if (Directory.Exists(directory))
                                    {
                                        var fileData = Directory.GetFiles(directory);
                                        if (fileData.Length > 0)
                                        {
                                            var resp = await SubmitMattressFile(submitMattressDataResp.report_id, null,
                                                fileData);
                                            // 上传失败，重新移回上传目录
                                            if (resp.Code != SUCCEED || resp.Exception != null)
                                            {
                                                // The fallback folder is named after the server
                                                // report_id, which the first stage of the next pass
                                                // parses to resend the files.
                                                var uploadDir = Path.Combine(FileSystem.AppDataDirectory, "ReportFiles",
                                                    "Upload", submitMattressDataResp.report_id.ToString());
                                                if (!Directory.Exists(uploadDir))
                                                {
                                                    Directory.CreateDirectory(uploadDir);
                                                }

                                                foreach (var file in fileData)
                                                {
                                                    File.Move(file,
                                                        Path.Combine(uploadDir, new FileInfo(file).Name));
                                                }
                                            }

                                            // The export folder is removed both after a successful
                                            // file upload and after its files were moved to the
                                            // fallback folder.
                                            Directory.Delete(directory, true);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The server code is logged even when there is no exception, so
                                // error replies are recorded too.
                                App.LogService.WriteError(response.Exception,
                                    $"Upload report failed. Code = {response.Code}");
                                // The first failed report stops the pass. Reports already
                                // collected for delete or update are still saved below.
                                break;
                            }
                        }
                        else
                        {
                            // A too-short report is removed from the database without contacting
                            // the server.
                            deleteMattressReports.Add(mattressReports[i]);
                        }
                    }
                    else
                    {
                        // Already uploaded reports are pruned once their end time is more than
                        // 7 days in the past.
                        if (DateTime.Now.Subtract(mattressReports[i].end_time).TotalDays > 7)
                        {
                            deleteMattressReports.Add(mattressReports[i]);
                        }
                    }
                }

                if (deleteMattressReports.Count > 0)
                {
                    // The database is changed only after the loop. Reports processed before a
                    // break are deleted or marked even though the pass stopped.
                    await DbContext.Instance.DeleteMattressReports(deleteMattressReports);
                }

                if (uploadMattressReports.Count > 0)
                {
                    await DbContext.Instance.UpdateMattressReports(uploadMattressReports);
                }
            }

            // Cleared only on normal completion, after both database writes.
            _isInsertMattressReport = false;
            return response;
        }

        /// <summary>
        /// This uploads a single report right away. It follows the same length rule, marking and
        /// file fallback as InsertMattressReports, but it does not run SleepAssessment and does not
        /// take the reentry flag.
        /// </summary>
        public static async Task<WebAPIResponse> InsertMattressReport(MattressReport mattressReport)
        {
            var response = new WebAPIResponse();
            // A null report returns a blank response with nothing sent and nothing deleted.
            if (mattressReport == null)
            {
                return response;
            }

            var tooShortReport = false;
            var deleteMattressReports = new List<MattressReport>();
            var uploadMattressReports = new List<MattressReport>();
            // The same 600000 ms rule as the batch pass. For example, a 9-minute report is deleted
            // and never sent.
            if (mattressReport.end_time.Subtract(mattressReport.start_time) >= TimeSpan.FromMilliseconds(MIN_MILLISECONDS_UPLOAD))
            {
                response = await SubmitMattressData(mattressReport);
                // Only a successful upload is marked HasUpload and saved. A failed report stays in
                // the database for the next batch pass.
                if (response.Code == SUCCEED && response.Exception == null)
                {
                    mattressReport.HasUpload = true;
                    uploadMattressReports.Add(mattressReport);
                }

                // The raw files are sent whenever the server returned a report id, even if the
                // code was not SUCCEED.
                if (response.Response is SubmitMattressDataResp submitMattressDataResp)
                {
                    // Upload report files.
                    if (!string.IsNullOrEmpty(ExportRecordViewModel.Root))
                    {
                        var directory = Path.Combine(ExportRecordViewModel.Root,
                            mattressReport.Id.ToString());
                        if (Directory.Exists(directory))
                        {
                            var fileData = Directory.GetFiles(directory);
                            if (fileData.Length > 0)
                            {
                                var resp = await SubmitMattressFile(submitMattressDataResp.report_id, null,
                                    fileData);
                                if (resp.Code != SUCCEED || resp.Exception != null)
                                {
                                    var dir = Path.Combine(FileSystem.AppDataDirectory,
                                        "ReportFiles", "Upload", submitMattressDataResp.report_id.ToString());
                                    if (!Directory.Exists(dir))
                                    {
                                        Directory.CreateDirectory(dir);
                                    }

                                    foreach (var file in fileData)
                                    {
                                        File.Move(file, Path.Combine(dir, new FileInfo(file).Name));
                                    }
                                }

                                Directory.Delete(directory, true);
                            }
                        }
                    }
                }
                else
                {
                    // Only a reply without a report id is logged. An error code that still carried
                    // a report id is not.
                    App.LogService.WriteError(response.Exception, "Upload report failed.");
                }
            }
            else
            {
                // The flag selects the user-facing message at the end, after the report has been
                // removed from the database.
                tooShortReport = true;
                deleteMattressReports.Add(mattressReport);
            }

            if (deleteMattressReports.Count > 0)
            {
                await DbContext.Instance.DeleteMattressReports(deleteMattressReports);
            }

            if (uploadMattressReports.Count > 0)
            {
                await DbContext.Instance.UpdateMattressReports(uploadMattressReports);
            }

            if (tooShortReport)
            {
                // The user sees this message when the report was dropped for being under 10
                // minutes. Otherwise Message is cleared, which overwrites any error text set by
                // the upload.
                response.Message = "有效睡眠监测时间小于10分钟，本次数据不保存";
            }
            else
            {
                response.Message = string.Empty;
            }

            return response;
        }

        /// <summary>
        /// Uploads files for one server report as multipart form data. file is an optional single
        /// file, and org_files are attached one by one under the same orgFiles name. With neither
        /// given, only reportId is sent.
        /// </summary>
        public static async Task<WebAPIResponse> SubmitMattressFile(long reportId, string file, string[] org_files)
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/mattress/submitMattressFile");
            var request = new RestRequest(Method.POST);
            // This keeps the request multipart even when no file is attached, so reportId still
            // goes as a form part.
            request.AlwaysMultipartFormData = true;
            request.AddHeader("Content-Type", "multipart/form-data");
            request.AddParameter("reportId", reportId);
            if (!string.IsNullOrEmpty(file))
            {
                request.AddFile("file", file);
            }

            if (org_files != null && org_files.Length > 0)
            {
                foreach (var org_file in org_files)
                {
                    request.AddFile("orgFiles", org_file);
                }
            }


            var response = await AccessWebAPIAsync<object>(client, request);
            return response;
        }

        /// <summary>
        /// Passes false to Login, so a successful registration stores the session and profile but
        /// does not start the background fetch of user info, QR code and coupons.
        /// </summary>
        public static async Task<WebAPIResponse> Register(string mobilePhone, string vCode, string password, string userName = "")
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/login/register");
            var request = new RestRequest(Method.POST);
            request.AddParameter("mobilePhone", mobilePhone);
            request.AddParameter("vcode", vCode);
            request.AddParameter("userName", userName);
            request.AddParameter("password", password);
            var response = await Login(client, request, false);
            return response;
        }

        /// <summary>
        /// This is the phone and password login, over POST. The uuid is sent too, and the server's
        /// answer replaces the stored one.
        /// </summary>
        public static async Task<WebAPIResponse> Login(string mobilePhone, string password, string uuid)
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/login/login");
            var request = new RestRequest(Method.POST);
            request.AddParameter("mobilePhone", mobilePhone);
            request.AddParameter("password", password);
            request.AddParameter("uuid", uuid);
            var response = await Login(client, request);
            return response;
        }

        /// <summary>
        /// The single account argument is sent under the appleId parameter to the same login
        /// endpoint.
        /// </summary>
        public static async Task<WebAPIResponse> Login(string bindAccount)
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/login/login");
            var request = new RestRequest(Method.POST);
            request.AddParameter("appleId", bindAccount);

            var response = await Login(client, request);
            return response;
        }

        /// <summary>
        /// Checks a one-time code without signing in. Nothing is stored locally.
        /// </summary>
        public static async Task<WebAPIResponse> VcodeCheck(string mobilePhone, string vCode)
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/login/checkVcode");
            var request = new RestRequest(Method.GET);
            request.AddParameter("mobilePhone", mobilePhone);
            request.AddParameter("vcode", vCode);

            var response = await AccessWebAPIAsync<WebAPIResponse>(client, request);
            return response;
        }
        /// <summary>
        /// Signs in with a phone number and one-time code over GET, passing the phone details like
        /// the code-exchange login.
        /// </summary>
        public static async Task<WebAPIResponse> VCodeLogin(string mobilePhone, string vCode, string phoneSys, string phoneVersion, string phoneBrand, string phoneModel)
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/login/vcodelogin");
            var request = new RestRequest(Method.GET);
            request.AddParameter("mobilePhone", mobilePhone);
            request.AddParameter("vcode", vCode);
            request.AddParameter("phoneSys", phoneSys);
            request.AddParameter("phoneVersion", phoneVersion);
            request.AddParameter("phoneBrand", phoneBrand);
            request.AddParameter("phoneModel", phoneModel);

            var response = await Login(client, request);

            return response;
        }

        /// <summary>
        /// Goes through Login with the fetch enabled. A reply that includes the user rebuilds the
        /// stored profile from the server's values rather than from the arguments.
        /// </summary>
        public static async Task<WebAPIResponse> UpdateUserInfo(string uuid, string nickName, Gender gender, DateTime birth, string address)
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/login/updateUserInfo");
            var request = new RestRequest(Method.POST);
            request.AddParameter("userUuid", uuid);
            request.AddParameter("nickName", nickName);
            request.AddParameter("userGender", (int)gender);
            // The birth date is sent in Unix seconds. Birth values coming back are read with
            // ConvertSecondsToDateTime.
            request.AddParameter("userBirth", ConvertToMilliseconds(birth) / 1000);
            request.AddParameter("userAddress", address);

            var response = await Login(client, request, true);
            return response;
        }

        public static async Task<WebAPIResponse> GetFactorStatus(string uuid)
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/scheme/getFactorStatus");
            var request = new RestRequest(Method.GET);
            request.AddParameter("uuid", uuid);
            var response = await AccessWebAPIAsync<object>(client, request);
            return response;
        }

        public static async Task<WebAPIResponse> GetSleepAudio()
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/scheme/getSleepAudio");
            var request = new RestRequest(Method.GET);
            var response = await AccessWebAPIAsync<GetSleepAudioResp>(client, request);
            return response;
        }

        /// <summary>
        /// Null gives default(DateTime). The epoch is built with an unspecified kind, and
        /// ToLocalTime treats it as local. Values are read relative to local midnight, 1 Jan 1970,
        /// and then shifted again.
        /// </summary>
        public static DateTime ConvertMillisecondsToDateTime(long? milliseconds)
        {
            // Both checks test the same thing, so either one alone gives the same result.
            if (milliseconds is null || !milliseconds.HasValue)
            {
                return default;
            }

            DateTime dt = new DateTime(1970, 1, 1);
            dt = dt.AddMilliseconds(milliseconds.Value);
            return dt.ToLocalTime();
        }

        /// <summary>
        /// Works like the milliseconds version but adds whole seconds. For example, 86400 gives 2
        /// Jan 1970 00:00 before the ToLocalTime shift.
        /// </summary>
        public static DateTime ConvertSecondsToDateTime(long? seconds)
        {
            if (seconds is null || !seconds.HasValue)
            {
                return default;
            }

            DateTime dt = new DateTime(1970, 1, 1);
            dt = dt.AddSeconds(seconds.Value);
            return dt.ToLocalTime();
        }

        public static long ConvertToMilliseconds(DateTime dateTime)
        {
            // 621355968000000000 is the tick count of 1 Jan 1970 UTC. Dividing by 10000 turns
            // ticks into milliseconds. For example, 1970-01-01 00:00:01 UTC gives 1000.
            var milliseconds = (dateTime.ToUniversalTime().Ticks - 621355968000000000) / 10000;
            return milliseconds;
        }

        /// <summary>
        /// This overload binds by uuid and mattress id only, with snake_case parameter names. The
        /// overload below calls a different endpoint that also checks the device.
        /// </summary>
        public static async Task<WebAPIResponse> BindMattress(string uuid, string mattressId)
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/mattress/bindMattress");
            var request = new RestRequest(Method.POST);
            request.AddParameter("user_uuid", uuid);
            request.AddParameter("mattress_id", mattressId);
            var response = await AccessWebAPIAsync<object>(client, request);
            return response;
        }

        /// <summary>
        /// Sends the device details along with the binding. The reply is read as BindMattressResp.
        /// </summary>
        public static async Task<WebAPIResponse> BindMattress(string uuid, string mattressId, string macAddress, string mattressCPU, string version)
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/mattress/checkAndBindMattress");
            var request = new RestRequest(Method.POST);
            request.AddParameter("userUuid", uuid);
            request.AddParameter("mattressId", mattressId);
            request.AddParameter("macAddress", macAddress);
            request.AddParameter("mattressCpu", mattressCPU);
            request.AddParameter("version", version);
            var response = await AccessWebAPIAsync<BindMattressResp>(client, request);
            return response;
        }

        public static async Task<WebAPIResponse> SubmitMonitorData(string mattressId, string startTime, int status, int heartRate,
            int breath, int move, int trans, List<ESleep.DAL.StatusData1> periodJson)
        {
            // Without a mattress id nothing is sent, and a blank response with an empty message is
            // returned.
            if (string.IsNullOrEmpty(mattressId))
            {
                return new WebAPIResponse();
            }

            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/mattress/submitMonitorData");
            var request = new RestRequest(Method.POST);
            request.AddParameter("mattressId", mattressId);
            request.AddParameter("startTimeStr", startTime);
            request.AddParameter("userStatus", status);
            request.AddParameter("heartrate", heartRate);
            request.AddParameter("breath", breath);
            request.AddParameter("move", move);
            request.AddParameter("trans", trans);
            // The period list is sent as a single form field holding JSON text.
            request.AddParameter("periodJson", JsonConvert.SerializeObject(periodJson));
            var response = await AccessWebAPIAsync<SubmitMonitorDataResp>(client, request);
            return response;
        }

        public static async Task<WebAPIResponse> StartUseMattress(string uuid, string mattressId)
        {
            if (string.IsNullOrEmpty(uuid) || string.IsNullOrEmpty(mattressId))
            {
                return new WebAPIResponse();
            }

            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/mattress/startUseMattress");
            var request = new RestRequest(Method.POST);
            // The stored session uuid is sent, not the uuid argument. The argument only decides
            // whether the call is made. Empty arguments skip the call and return an empty
            // response.
            request.AddParameter("userUuid", Settings.Instance.UUID);
            request.AddParameter("mattressId", mattressId);
            var response = await AccessWebAPIAsync<object>(client, request);
            return response;
        }

        /// <summary>
        /// Follows StartUseMattress exactly: the uuid argument only gates the call, and the stored
        /// session uuid is what is sent.
        /// </summary>
        public static async Task<WebAPIResponse> StopUseMattress(string uuid, string mattressId)
        {
            if (string.IsNullOrEmpty(uuid) || string.IsNullOrEmpty(mattressId))
            {
                return new WebAPIResponse();
            }

            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/mattress/stopUseMattress");
            var request = new RestRequest(Method.POST);
            request.AddParameter("userUuid", Settings.Instance.UUID);
            request.AddParameter("mattressId", mattressId);
            var response = await AccessWebAPIAsync<object>(client, request);
            return response;
        }

        /// <summary>
        /// Reads the uuid from settings, so it runs after Login has stored the uuid. It then saves
        /// the returned QR code.
        /// </summary>
        public static async Task<WebAPIResponse> GetUserQRCode()
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/login/userQRcode");
            var request = new RestRequest(Method.GET);
            request.AddParameter("userUuid", Settings.Instance.UUID);
            var response = await AccessWebAPIAsync<UserQRCodeResp>(client, request);
            if (response.Response is UserQRCodeResp userQRCodeResp)
            {
                Settings.Instance.UpdateQRCode(userQRCodeResp.user_qrcode);
            }

            return response;
        }

        /// <summary>
        /// Reports a mattress's firmware version to the server. The reply data is not used.
        /// </summary>
        public static async Task<WebAPIResponse> UpdateMattressDevice(string mattressId, string version)
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/mattress/updateMattressDevice");
            var request = new RestRequest(Method.POST);
            request.AddParameter("mattressId", mattressId);
            request.AddParameter("version", version);

            var response = await AccessWebAPIAsync<object>(client, request);
            return response;
        }

        /// <summary>
        /// Redeems the mattress coupon for the given mattress and user. The stored coupon list is
        /// not refreshed here.
        /// </summary>
        public static Task<WebAPIResponse> UseMattressCoupon(string mattressId, string userId)
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/mattress/useMattressCoupon");
            var request = new RestRequest(Method.POST);
            request.AddParameter("mattressId", mattressId);
            request.AddParameter("userUuid", userId);
            return AccessWebAPIAsync<object>(client, request);
        }

        /// <summary>
        /// The uuid is passed in, and the reply data is left untyped for the caller to read.
        /// </summary>
        public static async Task<WebAPIResponse> CheckFree(string uuid)
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/login/checkFree");
            var request = new RestRequest(Method.GET);
            request.AddParameter("uuid", uuid);
            var response = await AccessWebAPIAsync<object>(client, request);
            return response;
        }

        /// <summary>
        /// Sends the device id and version and returns the CheckMattressDeviceResp in Response.
        /// Nothing is stored.
        /// </summary>
        public static async Task<WebAPIResponse> CheckMattressDevice(string mattressId, string version)
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/mattress/checkMattressDevice");
            var request = new RestRequest(Method.GET);
            request.AddParameter("mattressId", mattressId);
            request.AddParameter("version", version);
            return await AccessWebAPIAsync<CheckMattressDeviceResp>(client, request);
        }

        /// <summary>
        /// Records that a pushed resource was opened, through the push service path rather than the
        /// app path.
        /// </summary>
        public static async Task<WebAPIResponse> OpenPushRecord(int resourceId)
        {
            var client = new RestClient("https://www.ixsatro.example//cloud-push-service/pushRecord/openPushRecord");
            var request = new RestRequest(Method.POST);
            request.AddParameter("resourceId", resourceId);
            var response = await AccessWebAPIAsync<object>(client, request);
            return response;
        }

        /// <summary>
        /// Fetches one activity for the given user. The data comes back as GetActivityResp.
        /// </summary>
        public static async Task<WebAPIResponse> GetActivity(string activityId, string uuid)
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/activity/getActivity");
            var request = new RestRequest(Method.GET);
            request.AddParameter("activityId", activityId);
            request.AddParameter("userUuid", uuid);
            var response = await AccessWebAPIAsync<GetActivityResp>(client, request);
            return response;
        }

        /// <summary>
        /// Fetches every banner with no parameters. The data comes back as GetBannerResp.
        /// </summary>
        public static async Task<WebAPIResponse> GetAllBannerList()
        {
            var client = new RestClient("https://www.ixsatro.example/cloud-app-springboot/banner/getAllBannerList");
            var request = new RestRequest(Method.GET);
            var response = await AccessWebAPIAsync<GetBannerResp>(client, request);
            return response;
        }

        /// <summary>
        /// Returns null, not an empty response, when method is empty or when it needs {UUID} and no
        /// user is signed in. Callers must check for null.
        /// </summary>
        public static async Task<WebAPIResponse> CallPopupMethod(string method, double level = 0)
        {
            if (string.IsNullOrEmpty(method))
            {
                return null;
            }

            if (method.Contains("{UUID}"))
            {
                if (string.IsNullOrEmpty(Settings.Instance.UUID))
                {
                    return null;
                }
                // Replace swaps every occurrence, so a template that names {UUID} twice gets the
                // uuid in both places.
                method = method.Replace("{UUID}", Settings.Instance.UUID);
            }

            if (method.Contains("{LEVEL}"))
            {
                // level uses the current culture's format, so a decimal comma can appear in the
                // path.
                method = method.Replace("{LEVEL}", level.ToString());
            }

            // method is taken as a path under IXSATRO_URI and posted with no body. The caller's
            // template fully decides which endpoint is hit.
            var client = new RestClient($"{IXSATRO_URI}" + method);
            var request = new RestRequest(Method.POST);
            var response = await AccessWebAPIAsync<object>(client, request);
            return response;
        }

        /// <summary>
        /// Posts to the push service's test endpoint on a separate host. tag and a fixed
        /// resource_id of 1 are in the query string.
        /// </summary>
        public static async Task<WebAPIResponse> Push(string tag)
        {
            var client = new RestClient("http://203.0.113.10:8099/cloud-push-service/pushService/testPush?tag=" + tag + "&resource_id=1");
            var request = new RestRequest(Method.POST);
            var response = await AccessWebAPIAsync<object>(client, request);
            return response;
        }

        /// <summary>
        /// Posts with no parameters to the same separate push host's refresh test endpoint.
        /// </summary>
        public static async Task<WebAPIResponse> Pushs()
        {
            var client = new RestClient("http://203.0.113.10:8099/cloud-push-service/pushService/testPushRefresh");
            var request = new RestRequest(Method.POST);
            var response = await AccessWebAPIAsync<object>(client, request);
            return response;
        }

        /// <summary>
        /// This and the plan calls below go to the push service under IXSATRO_URI. Only the typed
        /// data differs between them.
        /// </summary>
        public static async Task<WebAPIResponse> GetListPushPlan()
        {
            var client = new RestClient(IXSATRO_URI + "cloud-push-service/plan/listPushPlan");
            var request = new RestRequest(Method.GET);
            var response = await AccessWebAPIAsync<GetListPushPlanResp>(client, request);
            return response;
        }


        /// <summary>
        /// Adds a plan to a user with parameters in user-then-plan order.
        /// AddUserPlanByPlanIdAndUuid below sends the same two values to a different endpoint.
        /// </summary>
        public static async Task<WebAPIResponse> AddUserPushPlan(string userUuid, string planId)
        {
            var client = new RestClient(IXSATRO_URI + "cloud-push-service/plan/addUserPushPlan");
            var request = new RestRequest(Method.POST);
            request.AddParameter("userUuid", userUuid);
            request.AddParameter("planId", planId);
            var response = await AccessWebAPIAsync<object>(client, request);
            return response;
        }

        public static async Task<WebAPIResponse> AddUserPlanByPlanIdAndUuid(string planId, string userUuid)
        {
            var client = new RestClient(IXSATRO_URI + "cloud-push-service/plan/addUserPlanByPlanIdAndUuid");
            var request = new RestRequest(Method.POST);
            request.AddParameter("planId", planId);
            request.AddParameter("userUuid", userUuid);
            var response = await AccessWebAPIAsync<object>(client, request);
            return response;
        }

        /// <summary>
        /// Updates a task's status by its id alone. The new status is not passed, so the endpoint
        /// itself decides it.
        /// </summary>
        public static async Task<WebAPIResponse> UpdateTaskStatusById(string taskId)
        {
            var client = new RestClient(IXSATRO_URI + "cloud-push-service/plan/updateTaskStatusById");
            var request = new RestRequest(Method.POST);
            request.AddParameter("taskId", taskId);
            var response = await AccessWebAPIAsync<object>(client, request);
            return response;
        }

        public static async Task<WebAPIResponse> GetAllPlanList(string userUuid, string planType)
        {
            var client = new RestClient(IXSATRO_URI + "cloud-push-service/plan/getAllPlanList");
            var request = new RestRequest(Method.GET);
            request.AddParameter("userUuid", userUuid);
            request.AddParameter("planType", planType);
            // The plan list comes back as Data, so callers pattern-match Response against that
            // type.
            var response = await AccessWebAPIAsync<Data>(client, request);
            return response;
        }
        public static async Task<WebAPIResponse> GetAllPlanTaskList(string userUuid, string planId)
        {
            var client = new RestClient(IXSATRO_URI + "cloud-push-service/plan/getAllPlanTaskList");
            var request = new RestRequest(Method.GET);
            request.AddParameter("userUuid", userUuid);
            request.AddParameter("planId", planId);
            // One plan's task list comes back as PlanDetailsData.
            var response = await AccessWebAPIAsync<PlanDetailsData>(client, request);
            return response;
        }
    }
}
