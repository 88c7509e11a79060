/*
 * Declares a JPush common service that runs in the separate ":pushcore" process, inheriting all of
 * its behavior from CommonService.
 */
using Android.App;
using SelreLix.Notification.JPush.Droid;

namespace SleepInterventionSystem.Droid
{
    [Service(Process = ":pushcore")]
    [IntentFilter(new string[] { "cn.jiguang.user.service.action" })]
    public class MyCommonService : CommonService
    {
    }
}
