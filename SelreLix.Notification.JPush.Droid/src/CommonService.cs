/*
 * Registers a non-exported Android service on the JPush service action, inheriting all behavior
 * from JCommonService.
 */
using Android.App;
using CN.Jpush.Android.Service;

namespace SelreLix.Notification.JPush.Droid
{
    [global::Android.App.Service(Exported = false)]
    [IntentFilter(new string[] { Core.JPushConstants.Action_Service })]
    public class CommonService : JCommonService
    {
        public CommonService()
        {
        }
    }
}
