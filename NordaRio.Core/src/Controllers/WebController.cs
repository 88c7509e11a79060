/*
 * Sends the app's REST calls with RestSharp and wraps each reply in a WebAPIResponse. The static
 * constructor sets the base URIs and the default product path, and Initialize can change that path
 * for later calls. Each call goes through AccessWebAPIAsync, which attaches the stored JSESSIONID
 * cookie, decodes the code/msg/data envelope and logs the user out on session errors. Login and
 * profile-update calls also pass through LoginAsync, which pulls a new session id from the
 * response headers for UserController to reuse.
 */
using NordaRio.Core.Common;
using NordaRio.Core.DAL;
using NordaRio.Core.Enums;
using NordaRio.Core.Net;
using RestSharp;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace NordaRio.Core.Controllers
{
    public static class WebController
    {
        private static string ProductionType { get; set; }

        public static string IXSATRO_URI_HTTPS;
        public static string IXSATRO_URI_HTTP;

        /// <summary>
        /// The HTTPS root followed by the product path; each endpoint appends its own route to it.
        /// </summary>
        public static string IXSATRO_APP_URI;

        static WebController()
        {
            IXSATRO_URI_HTTPS = "https://www.sleepcloud.example/";
            IXSATRO_URI_HTTP = "http://sleepcloud.example/";

            Initialize("cloud-app");
        }

        /// <summary>
        /// Called by the static constructor with the default path; calling it again changes the URI
        /// for every request built afterwards.
        /// </summary>
        public static void Initialize(string productionType)
        {
            ProductionType = productionType;

            IXSATRO_APP_URI = $"{IXSATRO_URI_HTTPS}{ProductionType}";
        }

        public static Task<WebAPIResponse> SendVCodeAsync(string mobilePhone)
        {
            var client = new RestClient($"{IXSATRO_APP_URI}/login/sendVcode");
            var request = new RestRequest(Method.POST);
            request.AddParameter("mobile_phone", mobilePhone);
            // The payload is typed as object and not inspected, so callers read only Code and
            // Message.
            return AccessWebAPIAsync<object>(client, request);
        }

        internal static async Task<WebAPIResponse> VCodeLoginAsync(VCodeLoginReq vCodeLoginReq, AppType appType)
        {
            var client = new RestClient($"{IXSATRO_APP_URI}/login/vcodelogin");
            // This is a GET, so RestSharp puts these parameters in the query string.
            var request = new RestRequest(Method.GET);
            request.AddParameter("mobile_phone", vCodeLoginReq.MobilePhone);
            request.AddParameter("vcode", vCodeLoginReq.VCode);

            request.AddParameter("phone_sys", vCodeLoginReq.PhoneSystem);
            request.AddParameter("phone_version", vCodeLoginReq.PhoneVersion);
            request.AddParameter("phone_brand", vCodeLoginReq.PhoneBrand);
            request.AddParameter("phone_model", vCodeLoginReq.PhoneModel);

            return await LoginAsync(client, request);
        }

        private static async Task<WebAPIResponse> LoginAsync(RestClient client, RestRequest request)
        {
            var response = await AccessWebAPIAsync<LoginResp>(client, request);
            // A session id is taken only when the reply carries a user.
            if (response.Response is LoginResp loginResp)
            {
                if (loginResp.user != null)
                {
                    //sessionid 保存登录状态
                    if (response.RestResponse.Headers?.Count > 0)
                    {
                        // All header values are joined without separators and scanned as one
                        // string, so JSESSIONID is found whichever header carries it.
                        StringBuilder sb = new StringBuilder();
                        foreach (var item in response.RestResponse.Headers)
                        {
                            sb.Append(item.Value.ToString());
                        }
                        var headers = sb.ToString();
                        if (headers.IndexOf("JSESSIONID") != -1)
                        {
                            // The offset of 11 skips the 10 letters of JSESSIONID plus the equals
                            // sign. For example, "JSESSIONID=abc123; Path=/" yields "abc123" once
                            // it is cut at the first semicolon.
                            string session = headers.Substring(headers.IndexOf("JSESSIONID") + 11);
                            if (!string.IsNullOrEmpty(session))
                                UserController.JSessionId = session.Substring(0, session.IndexOf(';'));
                        }
                    }
                }
            }
            return response;
        }

        internal static async Task<WebAPIResponse> UpdateUserInfoAsync(string uuid, string nickName, Gender gender, DateTime birth, string address)
        {
            var client = new RestClient($"{IXSATRO_APP_URI}/login/updateUserInfo");
            var request = new RestRequest(Method.POST);
            request.AddParameter("user_uuid", uuid);
            request.AddParameter("nick_name", nickName);
            request.AddParameter("user_gender", (int)gender);
            // Milliseconds divided by 1000 give Unix seconds, the unit ConvertSecondsToDateTime
            // reads back.
            request.AddParameter("user_birth", TimeConverter.ConvertToMilliseconds(birth) / 1000);
            request.AddParameter("user_address", address);
            // The reply is parsed as a LoginResp so that UserController can store the returned
            // user, and the session id is refreshed too.
            return await LoginAsync(client, request);
        }

        public static async Task<WebAPIResponse> AccessWebAPIAsync<T>(RestClient client, RestRequest request)
        {
            WebAPIResponse response = new WebAPIResponse();

            // When offline it returns at once with only Message set; Code stays 0, and Response
            // and RestResponse stay null.
            if (!(Connectivity.NetworkAccess == NetworkAccess.Internet))
            {
                response.Message = "请确认网络已连接";
                return response;
            }
            // Sent on every call; the value is empty before login and after logout.
            request.AddCookie("JSESSIONID", UserController.JSessionId);

            try
            {
                var restResponse = await client.ExecuteAsync<RespBase<T>>(request);
                response.RestResponse = restResponse;
                // IsSuccessful reflects only the HTTP exchange; the envelope code still decides
                // whether the call worked.
                if (restResponse.IsSuccessful)
                {
                    var data = restResponse.Data;
                    response.Code = data.code;
                    response.Response = data.data;

                    ErrorCode code = data.code;
                    switch (code)
                    {
                        // The session is missing or was taken over elsewhere, so the local login
                        // is cleared and the next requests carry an empty cookie.
                        case ErrorCode.LOGIN_MSG_NOLOGIN:
                        case ErrorCode.LOGIN_MSG_KICKOUT:
                            await UserController.LogoutAsync();
                            response.Message = data.msg;
                            break;
                        case ErrorCode.SUCCEED:
                            break;
                        default:
                            response.Message = data.msg;
                            break;
                    }
                }
                else
                {
                    // For a non-success HTTP reply, the status code goes into the message and Code
                    // stays 0.
                    response.Exception = restResponse.ErrorException;
                    response.Message = $"网络异常。状态码：{restResponse.StatusCode}";
                }
            }
            catch (HttpRequestException hre)
            {
                response.Exception = hre;
                response.Message = "连接网络失败，请确认网络连接正常";
            }
            catch (Exception e)
            {
                response.Exception = e;
                response.Message = e.Message;
            }

            return response;
        }
    }
}
