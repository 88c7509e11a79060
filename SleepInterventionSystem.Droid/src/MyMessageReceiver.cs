/*
 * Declares, through its attributes, a non-exported broadcast receiver for JPush RECEIVE_MESSAGE
 * broadcasts in the app's category. It inherits MessageReceiver and sets MainActivity as its
 * activity type.
 */
using Android.App;
using Android.Content;
using SelreLix.Notification.JPush.Droid;
using System;

namespace SleepInterventionSystem.Droid
{
    /// <summary>
    /// 自定义极光消息接收器。
    /// </summary>
    [BroadcastReceiver(Enabled = true, Exported = false)]
    [IntentFilter(new string[] { "cn.jpush.android.intent.RECEIVE_MESSAGE" }, Categories = new string[] { "com.hc.sleepintervention" })]
    public class MyMessageReceiver : MessageReceiver
    {
        protected override Type _activityType { get; set; } = typeof(MainActivity);
    }
}
