namespace SelreLix.Notification.JPush.Core
{
    /// <summary>
    /// Names the JPush SDK looks for in the app's manifest.
    /// </summary>
    public static class JPushConstants
    {
        /// <summary>
        /// The action of the app's JCommonService subclass.
        /// </summary>
        public const string Action_Service = "cn.jiguang.user.service.action";
    }
}
