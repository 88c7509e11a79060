using System;
using System.Threading.Tasks;
using SleepInterventionSystem.Helpers;
using Xunit;

namespace SleepInterventionSystem.Tests.Backend
{
    /// <summary>
    /// The app's account calls (WebAPIHelper) against the running backend replacement, reached through the
    /// app's one server setting (SIS_SERVER, applied by ServerAddress) while the code keeps its own addresses.
    /// </summary>
    [Collection("App")]
    public sealed class WebAPIHelperAccountTests : IClassFixture<BackendServer>
    {
        private readonly BackendServer _server;
        private static readonly Random Random = new Random();

        public WebAPIHelperAccountTests(BackendServer server)
        {
            _server = server;
            Environment.SetEnvironmentVariable(ServerAddress.SETTING, server.Address);
            ServerAddress.Apply();
            Settings.Instance.Logout();
        }

        private static string NewPhone() { lock (Random) return "138" + Random.Next(0, 100000000).ToString("D8"); }

        private async Task<string> SendCode(string phone)
        {
            var sent = await WebAPIHelper.SendVCode(phone);
            Assert.Equal(WebAPIHelper.SUCCEED, sent.Code);
            return _server.CodeSentTo(phone);
        }

        [Fact]
        public async Task CodeLoginStoresSessionUuidAndUser()
        {
            var phone = NewPhone();
            var response = await WebAPIHelper.VCodeLogin(phone, await SendCode(phone), "Android", "13", "Google", "Pixel");

            Assert.Equal(WebAPIHelper.SUCCEED, response.Code);
            Assert.False(string.IsNullOrEmpty(Settings.Instance.JSESSIONID));
            Assert.False(string.IsNullOrEmpty(Settings.Instance.UUID));
            Assert.Equal(phone, Settings.Instance.User.MobilePhone);

            // The stored session signs the next call: without membership the server refuses with -10, not -1.
            var free = await WebAPIHelper.CheckFree(Settings.Instance.UUID);
            Assert.Equal(WebAPIHelper.LOGIN_MSG_NEED_PAY, free.Code);
            Assert.Equal(phone, Settings.Instance.User.MobilePhone);
        }

        [Fact]
        public async Task WrongCodeGivesServerMessageAndNoLogin()
        {
            var phone = NewPhone();
            var code = await SendCode(phone);
            var wrong = ((int.Parse(code) + 1) % 1000000).ToString("D6");

            var response = await WebAPIHelper.VCodeLogin(phone, wrong, "Android", "13", "Google", "Pixel");

            Assert.Equal("验证码错误", response.Message);
            Assert.True(string.IsNullOrEmpty(Settings.Instance.UUID));
            Assert.Null(Settings.Instance.User);
        }

        [Fact]
        public async Task CallAfterSessionIsDroppedLogsOut()
        {
            var phone = NewPhone();
            await WebAPIHelper.VCodeLogin(phone, await SendCode(phone), "Android", "13", "Google", "Pixel");
            var uuid = Settings.Instance.UUID;
            Assert.False(string.IsNullOrEmpty(uuid));

            _server.Restart(); // the server forgets its sessions

            var response = await WebAPIHelper.CheckFree(uuid);
            Assert.Equal(WebAPIHelper.LOGIN_MSG_NOLOGIN, response.Code);
            Assert.Equal("登录已失效，请重新登录", response.Message);
            Assert.True(string.IsNullOrEmpty(Settings.Instance.UUID));
            Assert.Null(Settings.Instance.User);
        }
    }
}
