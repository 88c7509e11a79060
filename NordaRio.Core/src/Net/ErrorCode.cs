/*
 * Values of the code field in the server envelope: 1 means success and negative values are
 * failures. AccessWebAPIAsync logs the user out on -1 and -2, and for every other failure it
 * copies the server message.
 */
namespace NordaRio.Core.Net
{
    public enum ErrorCode
    {
        /**登录成功*/
        SUCCEED = 1,

        /**未登录*/
        LOGIN_MSG_NOLOGIN = -1,

        /**提示：用户已在其他地方登录*/
        LOGIN_MSG_KICKOUT = -2,

        /**登录失败：验证码发送失败*/
        LOGIN_MSG_VCODE = -3,

        /**登录失败：用户名错误*/
        LOGIN_MSG_USERNAME = -4,

        /**登录失败：手机账号已在存在*/
        LOGIN_MSG_PHONE_EXIT = -5,

        /**登录失败：用户为空*/
        LOGIN_MSG_SESSION = -6,

        /**登录日期格式不标准*/
        LOGIN_DATE_FORMAT = -7,

        /** 微信登录或绑定微信时token缺失或过期 */
        WX_LOGIN_ACCESSTOKEN = -8,

        /**用户无权限 */
        LOGIN_MSG_NO_PERMISSION = -9,

        /**使用设备需支付 */
        LOGIN_MSG_NEED_PAY = -10,

        /**手机号已被绑定*/
        EXIST_MOBILE_PHONE = -12,
    }
}
