/*
 * Checks NordaRio.Core's account calls against the BackendServer fixture. The constructor points
 * the library at the fixture's address, opens the database and signs out, so each test starts with
 * no stored user. SendCode asks for an SMS code through WebController and reads back the code the
 * server recorded for that phone. The tests then sign in with that code and check the stored user
 * and a profile change that needs the session. They also check the server's answer to a wrong
 * code, and a call made after a server restart has dropped every session.
 */
using System;
using System.Threading.Tasks;
using NordaRio.Core.Controllers;
using NordaRio.Core.DAL;
using NordaRio.Core.Enums;
using NordaRio.Core.Net;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Tests.Start;
using Xunit;

namespace SleepInterventionSystem.Tests.Backend
{
    /// <summary>
    /// NordaRio.Core's account calls (WebController / UserController) against the running backend
    /// replacement, reached through the app's one server setting (SIS_SERVER, applied by ServerAddress)
    /// while WebController keeps its own addresses.
    /// </summary>
    [Collection("App")]
    public sealed class NordaRioAccountTests : IClassFixture<BackendServer>
    {
        private readonly BackendServer _server;

        public NordaRioAccountTests(BackendServer server)
        {
            _server = server;
            // Set before Apply, so Apply finds the fixture's address under ServerAddress.SETTING.
            Environment.SetEnvironmentVariable(ServerAddress.SETTING, server.Address);
            ServerAddress.Apply();
            DbContext.Instance.InitializeAsync().Wait();
            // xUnit builds a new instance for each test, so this sign-out clears any session a
            // previous test stored.
            UserController.LogoutAsync().Wait();
        }

        private async Task<string> SendCode(string phone)
        {
            var sent = await WebController.SendVCodeAsync(phone);
            Assert.Equal(ErrorCode.SUCCEED, sent.Code);
            // The test never sees an SMS: it takes the code the server says it sent to this
            // number.
            return _server.CodeSentTo(phone);
        }

        [Fact]
        public async Task CodeLoginStoresSessionAndUser()
        {
            var phone = AppDriver.NewPhone();
            var response = await UserController.VCodeLoginAsync(phone, await SendCode(phone), AppType.Sleep);

            Assert.Equal(ErrorCode.SUCCEED, response.Code);
            var user = await UserController.GetCurrentUserAsync();
            Assert.Equal(phone, user.MobilePhone);
            Assert.False(string.IsNullOrEmpty(user.UUID));

            // The next call carries the stored session: the server takes a profile change only from the signed-in user.
            var update = await UserController.UpdateUserInfoAsync("小眠", Gender.Female, new DateTime(1990, 5, 1), "中小城市");
            Assert.Equal(ErrorCode.SUCCEED, update.Code);
            user = await UserController.GetCurrentUserAsync();
            Assert.Equal("小眠", user.NickName);
            Assert.Equal(Gender.Female, user.Gender);
            Assert.Equal("中小城市", user.UserLocation);
        }

        [Fact]
        public async Task WrongCodeGivesServerMessageAndNoLogin()
        {
            var phone = AppDriver.NewPhone();
            var code = await SendCode(phone);
            // Makes a six-digit code that always differs from the real one: "123456" gives
            // "123457", and "999999" wraps through the modulo to "000000".
            var wrong = ((int.Parse(code) + 1) % 1000000).ToString("D6");

            var response = await UserController.VCodeLoginAsync(phone, wrong, AppType.Sleep);

            Assert.Equal(ErrorCode.LOGIN_MSG_VCODE, response.Code);
            Assert.Equal("验证码错误", response.Message);
            Assert.Null(await UserController.GetCurrentUserAsync());
        }

        [Fact]
        public async Task CallAfterSessionIsDroppedLogsOut()
        {
            var phone = AppDriver.NewPhone();
            await UserController.VCodeLoginAsync(phone, await SendCode(phone), AppType.Sleep);
            Assert.NotNull(await UserController.GetCurrentUserAsync());

            // The client still holds its old session, so the next call uses a session the server
            // no longer knows.
            _server.Restart(); // the server forgets its sessions

            var response = await UserController.UpdateUserInfoAsync("小眠", Gender.Male, new DateTime(1990, 5, 1), "大城市");
            Assert.Equal(ErrorCode.LOGIN_MSG_NOLOGIN, response.Code);
            Assert.Equal("登录已失效，请重新登录", response.Message);
            Assert.Null(await UserController.GetCurrentUserAsync());
        }
    }
}
