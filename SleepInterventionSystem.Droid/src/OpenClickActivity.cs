/*
 * Handles a tap on a JPush notification. The payload is read from the intent's data URI, or else
 * from the "JMessageExtra" extra, and parsed as JSON. The click is reported to JPush and passed to
 * the shared NotificationService as a NotificationInfo. OnCreate then starts MainActivity with the
 * same extras and finishes, so this activity is never left on screen. If the payload is missing or
 * is not valid JSON, only the reporting is skipped; forwarding to MainActivity still happens.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Util;
using CN.Jpush.Android.Api;
using SelreLix.Notification.JPush.Core;
using SelreLix.Notification.JPush.Droid;
using Org.Json;
using System;
using System.Text;

namespace SleepInterventionSystem.Droid
{
    [Activity(Name = "com.hc.sleepintervention.OpenClickActivity", Exported = true)]
    [IntentFilter(new string[] { "android.intent.action.VIEW", "com.hc.sleepintervention.OpenClickActivity" },
        Categories = new string[] { "android.intent.category.DEFAULT" })]
    public class OpenClickActivity : Activity
    {
        private static string TAG = "OpenClickActivity";

        private static string KEY_MSGID = "msg_id";
        private static string KEY_WHICH_PUSH_SDK = "rom_type";
        private static string KEY_TITLE = "n_title";
        private static string KEY_CONTENT = "n_content";
        private static string KEY_EXTRAS = "n_extras";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The payload is handled before forwarding, and because malformed JSON is caught
            // inside handleOpenClick, the start of MainActivity always runs.
            handleOpenClick();
            Intent intent = new Intent(this, typeof(MainActivity));
            intent.PutExtras(Intent);
            // NewTask is added because the activity may be started from a notification outside any
            // existing task.
            intent.AddFlags(ActivityFlags.NewTask);
            StartActivity(intent);
            Finish();
        }

        private void handleOpenClick()
        {
            Log.Debug(TAG, "用户点击打开了通知");

            // The data URI is preferred. The "JMessageExtra" extra is read only when the URI is
            // absent or empty.
            String extrasStr = null;
            //获取华为厂商通道传递的payload
            if (Intent.Data != null)
            {
                extrasStr = Intent.Data.ToString();
            }
            //获取其他厂商通道传递的payload
            if (TextUtils.IsEmpty(extrasStr) && Intent.Extras != null)
            {
                extrasStr = Intent.Extras.GetString("JMessageExtra");
            }
            Log.Warn(TAG, "msg content is " + extrasStr);

            if (TextUtils.IsEmpty(extrasStr))
            {
                return;
            }
            try
            {
                // OptString gives an empty string and OptInt gives 0 for missing keys. A payload
                // without rom_type is therefore reported with whichPushSDK 0.
                JSONObject jsonObject = new JSONObject(extrasStr);
                //获取nofity的信息
                String msgId = jsonObject.OptString(KEY_MSGID);
                // The cast to sbyte wraps values above 127: a rom_type of 200 becomes -56.
                sbyte whichPushSDK = (sbyte)jsonObject.OptInt(KEY_WHICH_PUSH_SDK);
                string title = jsonObject.OptString(KEY_TITLE);
                string content = jsonObject.OptString(KEY_CONTENT);
                string extras = jsonObject.OptString(KEY_EXTRAS);

                var sb = new StringBuilder();
                sb.Append("msgId:");
                sb.Append(msgId);
                sb.Append("\n");
                sb.Append("title:");
                sb.Append(title);
                sb.Append("\n");
                sb.Append("content:");
                sb.Append(content);
                sb.Append("\n");
                sb.Append("extras:");
                sb.Append(extras);
                sb.Append("\n");
                sb.Append("platform:");
                sb.Append(getPushSDKName(whichPushSDK));

                // The click is reported to JPush first; after that the notification's id, title,
                // content and extras are handed to the shared service.
                JPushInterface.ReportNotificationOpened(this, msgId, whichPushSDK);
                SelreLix.Notification.JPush.Droid.NotificationService.Instance.OpenNotification(new NotificationInfo()
                {
                    Id = msgId,
                    Title = title,
                    Message = content,
                    Parameters = extras,
                });
            }
            catch (JSONException)
            {
                Log.Warn(TAG, "parse notification error");
            }
        }

        // Maps the push channel code to a name. Code 7, like every other unlisted value, falls to
        // the default "jpush", and 8 maps to "fcm".
        private String getPushSDKName(sbyte whichPushSDK)
        {
            String name;
            switch (whichPushSDK)
            {
                case 0:
                    name = "jpush";
                    break;
                case 1:
                    name = "xiaomi";
                    break;
                case 2:
                    name = "galvorio";
                    break;
                case 3:
                    name = "meizu";
                    break;
                case 4:
                    name = "oppo";
                    break;
                case 5:
                    name = "vivo";
                    break;
                case 6:
                    name = "asus";
                    break;
                case 8:
                    name = "fcm";
                    break;
                default:
                    name = "jpush";
                    break;
            }
            return name;
        }


    }
}
