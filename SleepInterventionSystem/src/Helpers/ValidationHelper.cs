/*
 * Checks phone numbers and email addresses with regular expressions; null or empty input is always
 * invalid.
 */
using System.Text.RegularExpressions;

namespace SleepInterventionSystem.Helpers
{
    /// <summary>
    /// 输入校验
    /// </summary>
    public static class ValidationHelper
    {
        /// <summary>
        /// 11位手机号，以1开头
        /// </summary>
        public static bool CheckMobilePhone(string mobilePhone)
        {
            if (string.IsNullOrEmpty(mobilePhone))
                return false;
            // Second digit 3 to 9, then nine more digits: 13812345678 passes, 12812345678 fails.
            return Regex.IsMatch(mobilePhone, @"^1[3-9]\d{9}$");
        }

        /// <summary>
        /// 邮箱地址
        /// </summary>
        public static bool CheckEmail(string email)
        {
            if (string.IsNullOrEmpty(email))
                return false;
            return Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }
    }
}
