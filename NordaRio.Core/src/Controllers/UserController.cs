/*
 * Tracks the signed-in user across three places: the UUID and session id in Preferences, the
 * profile in the SQLite UserInfo table, and a static cache of that profile. Login and profile
 * updates go through WebController, and any LoginResp they return is written to the database by
 * UpdateUserInfo, which stores the UUID afterwards. GetCurrentUserAsync reads the cache first and
 * falls back to a database lookup by the stored UUID. Logout, which WebController also triggers on
 * session errors, clears the cache and both stored values but leaves the database row in place.
 */
using NordaRio.Core.DAL;
using NordaRio.Core.Enums;
using NordaRio.Core.Helpers;
using NordaRio.Core.Net;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace NordaRio.Core.Controllers
{
    public static class UserController
    {
        /// <summary>
        /// Null until the first lookup and again after logout; UpdateUserInfo keeps it in step with
        /// the stored UUID.
        /// </summary>
        private static UserInfo _currentUserInfo;

        internal static string JSessionId
        {
            get => Preferences.Get(nameof(JSessionId), string.Empty);
            set => Preferences.Set(nameof(JSessionId), value);
        }

        internal static string UserUUID
        {
            get => Preferences.Get(nameof(UserUUID), string.Empty);
            set => Preferences.Set(nameof(UserUUID), value);
        }

        public static async Task<UserInfo> GetCurrentUserAsync()
        {
            if (_currentUserInfo == null)
            {
                // With no stored UUID no lookup is made and null is returned; a UUID with no
                // matching row also yields null.
                if (!string.IsNullOrEmpty(UserUUID))
                    _currentUserInfo = await DbContext.Instance.GetEntity<UserInfo>(u => u.UUID == UserUUID);
            }
            return _currentUserInfo;
        }

        public static async Task<WebAPIResponse> VCodeLoginAsync(string mobilePhone, string vCode, AppType appType)
        {
            // Returns null without any network call when either argument is empty.
            if (string.IsNullOrEmpty(mobilePhone) || string.IsNullOrEmpty(vCode)) return null;

            VCodeLoginReq req = new VCodeLoginReq()
            {
                MobilePhone = mobilePhone,
                VCode = vCode,
                PhoneBrand = DeviceInfo.Manufacturer,
                PhoneModel = DeviceInfo.Model,
                PhoneSystem = DeviceInfo.Platform.ToString(),
                PhoneVersion = DeviceInfo.VersionString
            };

            var response = await WebController.VCodeLoginAsync(req, appType);
            // A LoginResp whose user is null is passed on as null, which clears the stored login
            // just as logout does.
            if (response.Response is LoginResp loginResp)
            {
                await UpdateUserInfo(loginResp.user);
            }
            return response;
        }

        public static async Task<WebAPIResponse> UpdateUserInfoAsync(string nickName, Gender gender, DateTime birth, string address)
        {
            var userInfo = await GetCurrentUserAsync();
            if (userInfo == null || string.IsNullOrEmpty(userInfo.UUID)) return null;

            // Text not found in AddressHelper's tables maps to UnknownCity, so it is sent as code
            // 10.
            var addressCode = AddressHelper.GetAddressCode(address);

            // The UUID is required here, so only a signed-in user can update the profile.
            var response = await WebController.UpdateUserInfoAsync(userInfo.UUID, nickName, gender, birth, ((int)addressCode).ToString());
            if (response.Response is LoginResp loginResp)
            {
                await UpdateUserInfo(loginResp.user);
            }
            return response;
        }

        public static async Task LogoutAsync()
        {
            await UpdateUserInfo(null);
        }

        private static async Task UpdateUserInfo(UserResp userResp)
        {
            if (userResp == null)
            {
                _currentUserInfo = null;
                // Clears both Preferences values, which also empties the JSESSIONID cookie on
                // later requests; the database row is kept.
                UserUUID = JSessionId = string.Empty;
            }
            else
            {
                var currentUser = await GetCurrentUserAsync();
                // Inserts when nothing is cached or stored; otherwise it overwrites that same row,
                // matched by its Id, with the new values, the UUID included.
                bool insertUser = currentUser == null;
                if (currentUser == null) currentUser = new UserInfo();
                currentUser.UUID = userResp.uuid;
                // The server sends Unix seconds, which become local time here.
                currentUser.Birth = Common.TimeConverter.ConvertSecondsToDateTime(userResp.user_birth);
                currentUser.Education = userResp.user_education;
                // A missing gender becomes 0, Unknown.
                currentUser.Gender = (Gender)(userResp.user_gender.HasValue ? (int)userResp.user_gender : 0);
                currentUser.MobilePhone = userResp.user_phone;
                currentUser.NickName = userResp.nick_name;
                currentUser.UserLogo = userResp.user_logo;
                currentUser.UserName = userResp.user_name;
                //地址
                if (!string.IsNullOrEmpty(userResp.user_location)
                    && int.TryParse(userResp.user_location, out int userLocationCode))
                {
                    // A numeric code such as "12" becomes SmallCity's display text, and a code
                    // with no text, such as 10, gives an empty string; non-numeric values are
                    // stored as received.
                    currentUser.UserLocation = AddressHelper.GetAddress((UserLocation)Enum.ToObject(typeof(UserLocation), userLocationCode));
                }
                else currentUser.UserLocation = userResp.user_location;
                //数据库更新
                if (insertUser) await DbContext.Instance.InsertEntityAsync(currentUser);
                else await DbContext.Instance.UpdateEntityAsync(currentUser);
                //缓存
                UserUUID = userResp.uuid;
            }
        }
    }
}
