// Stand-in for the JPush (JiGuang push) Android SDK classes that the in-repo bindings BrateVo/003 lack (not the
// SDK itself): JPushInterface keeps the tags, alias and local notifications on the device and answers each
// tag/alias operation to the app's JPushMessageReceiver as the SDK does; no push server is reached. A local
// notification is one line on stdout. ShowNotification, ReceiveMessage and OpenNotification deliver a push as
// it reaches the phone: a notification arriving, a custom message, the user tapping a notification.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using Android.App;
using Android.Content;
using Android.Runtime;
using CN.Jpush.Android.Data;
using CN.Jpush.Android.Service;

namespace CN.Jpush.Android.Api
{
    public class NotificationMessage : Java.Lang.Object
    {
        public int NotificationId { get; set; }
        public string MsgId { get; set; }
        public string NotificationTitle { get; set; }
        public string NotificationContent { get; set; }
        public string NotificationExtras { get; set; }
        public string AppId { get; set; }
    }

    public class CustomMessage : Java.Lang.Object
    {
        public string MessageId { get; set; }
        public string Message { get; set; }
        public string Extra { get; set; }
        public string Title { get; set; }
        public string ContentType { get; set; }
    }

    public class JPushMessage : Java.Lang.Object
    {
        public int ErrorCode { get; set; }
        public int Sequence { get; set; }
        public ICollection<string> Tags { get; set; }
        public string CheckTag { get; set; }
        public bool TagCheckStateResult { get; set; }
        public string Alias { get; set; }
    }

    public class CallBackParams : Java.Lang.Object { }

    public class JPushInterface : Java.Lang.Object
    {
        static readonly object gate = new object();
        static readonly SortedSet<string> tags = new SortedSet<string>(StringComparer.Ordinal);
        static string alias;
        static readonly List<JPushLocalNotification> localNotifications = new List<JPushLocalNotification>();
        static readonly Dictionary<int, (NotificationMessage Message, sbyte WhichPushSDK, string UriActivity)> shown = new Dictionary<int, (NotificationMessage, sbyte, string)>();

        public static bool DebugMode { get; private set; }
        public static bool IsInitialized { get; private set; }

        /// <summary>The receiver class the results go to, as the app's manifest would name it; found among the loaded
        /// assemblies (a concrete JPushMessageReceiver subclass) when not set.</summary>
        public static Type ReceiverType { get; set; }

        /// <summary>Local notifications scheduled and not yet removed.</summary>
        public static IReadOnlyList<JPushLocalNotification> LocalNotifications { get { lock (gate) return localNotifications.ToList(); } }

        /// <summary>Forgets every tag, the alias, the local notifications and those shown (a fresh install).</summary>
        public static void Reset()
        {
            lock (gate) { tags.Clear(); alias = null; localNotifications.Clear(); shown.Clear(); }
        }

        public static void SetDebugMode(bool debugEnalbed) { DebugMode = debugEnalbed; }
        public static void Init(Context context) { IsInitialized = true; }
        public static void RequestPermission(Context context) { }
        public static int IsNotificationEnabled(Context context) => 1;
        public static void GoToAppNotificationSettings(Context context) { StandInSystem.Show("settings", "notification settings of " + context?.PackageName); }
        public static void ReportNotificationOpened(Context context, string msgId, sbyte whichPushSDK) { }
        public static string GetRegistrationID(Context context) => IsInitialized ? "standin" + context?.PackageName?.GetHashCode().ToString("x8") : "";

        public static void SetTags(Context context, int sequence, ICollection<string> tags)
        {
            lock (gate) { JPushInterface.tags.Clear(); foreach (var t in tags) JPushInterface.tags.Add(t); }
            TagResult(context, sequence);
        }

        public static void AddTags(Context context, int sequence, ICollection<string> tags)
        {
            lock (gate) foreach (var t in tags) JPushInterface.tags.Add(t);
            TagResult(context, sequence);
        }

        public static void DeleteTags(Context context, int sequence, ICollection<string> tags)
        {
            lock (gate) foreach (var t in tags) JPushInterface.tags.Remove(t);
            TagResult(context, sequence);
        }

        public static void CleanTags(Context context, int sequence)
        {
            lock (gate) tags.Clear();
            TagResult(context, sequence);
        }

        public static void GetAllTags(Context context, int sequence) { TagResult(context, sequence); }

        public static void CheckTagBindState(Context context, int sequence, string tag)
        {
            bool bound;
            lock (gate) bound = tags.Contains(tag);
            Deliver(context, r => r.OnCheckTagOperatorResult(context, new JPushMessage { Sequence = sequence, CheckTag = tag, TagCheckStateResult = bound }));
        }

        public static void SetAlias(Context context, int sequence, string alias)
        {
            lock (gate) JPushInterface.alias = alias;
            AliasResult(context, sequence);
        }

        public static void DeleteAlias(Context context, int sequence)
        {
            lock (gate) alias = null;
            AliasResult(context, sequence);
        }

        public static void GetAlias(Context context, int sequence) { AliasResult(context, sequence); }

        public static void AddLocalNotification(Context context, JPushLocalNotification notification)
        {
            lock (gate)
            {
                localNotifications.RemoveAll(n => n.NotificationId == notification.NotificationId);
                localNotifications.Add(notification);
            }
            StandInSystem.Show("local-notification", notification.BroadcastTime.ToString("yyyy-MM-dd HH:mm:ss") + " " + notification.Title + ": " + notification.Content);
        }

        public static void RemoveLocalNotification(Context context, long notificationId)
        {
            lock (gate) localNotifications.RemoveAll(n => n.NotificationId == notificationId);
        }

        public static void ClearLocalNotifications(Context context)
        {
            lock (gate) localNotifications.Clear();
        }

        /// <summary>A notification pushed to the phone: one line on stdout, kept until tapped. On JPush's own channel
        /// (<paramref name="whichPushSDK"/> 0) the SDK then calls the receiver's OnNotifyMessageArrived; a vendor channel's
        /// (1 xiaomi, 2 huawei, ...) is shown by the phone's system without it, and opens the activity the push names
        /// (<paramref name="uriActivity"/>, the activity's Name in the manifest) when tapped.</summary>
        public static void ShowNotification(Context context, NotificationMessage message, sbyte whichPushSDK = 0, string uriActivity = null)
        {
            lock (gate) shown[message.NotificationId] = (message, whichPushSDK, uriActivity);
            StandInSystem.Show("notification", message.NotificationTitle + " " + message.NotificationContent);
            if (whichPushSDK == 0)
                Deliver(context, r => r.OnNotifyMessageArrived(context, message));
        }

        /// <summary>A custom message pushed to the app (nothing is shown): the receiver's OnMessage.</summary>
        public static void ReceiveMessage(Context context, CustomMessage message)
        {
            Deliver(context, r => r.OnMessage(context, message));
        }

        /// <summary>The user taps a notification shown. On JPush's channel the SDK calls the receiver's
        /// OnNotifyMessageOpened; on a vendor channel the phone starts the activity the push names with the message in
        /// the extra JMessageExtra, and that intent is answered (with no context, the app not running, it is not started
        /// here: it is the intent that starts the app).</summary>
        public static Intent OpenNotification(Context context, int notificationId)
        {
            (NotificationMessage Message, sbyte WhichPushSDK, string UriActivity) n;
            lock (gate) if (!shown.Remove(notificationId, out n)) return null;
            if (n.WhichPushSDK == 0)
            {
                Deliver(context, r => r.OnNotifyMessageOpened(context, n.Message));
                return null;
            }
            var intent = new Intent(Intent.ActionView).AddFlags(ActivityFlags.NewTask).PutExtra("JMessageExtra", JsonSerializer.Serialize(new Dictionary<string, object>
            {
                ["msg_id"] = n.Message.MsgId, ["rom_type"] = n.WhichPushSDK, ["n_title"] = n.Message.NotificationTitle,
                ["n_content"] = n.Message.NotificationContent, ["n_extras"] = n.Message.NotificationExtras
            }));
            var activity = FindType(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.Name == n.UriActivity);
            if (activity != null)
                intent.SetClass(context, activity);
            context?.StartActivity(intent);
            return intent;
        }

        static void TagResult(Context context, int sequence)
        {
            List<string> now;
            lock (gate) now = tags.ToList();
            Deliver(context, r => r.OnTagOperatorResult(context, new JPushMessage { Sequence = sequence, Tags = now }));
        }

        static void AliasResult(Context context, int sequence)
        {
            string now;
            lock (gate) now = alias;
            Deliver(context, r => r.OnAliasOperatorResult(context, new JPushMessage { Sequence = sequence, Alias = now }));
        }

        static void Deliver(Context context, Action<JPushMessageReceiver> call)
        {
            var type = ReceiverType ?? FindType(t => typeof(JPushMessageReceiver).IsAssignableFrom(t) && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null);
            if (type == null) return;
            var receiver = (JPushMessageReceiver)Activator.CreateInstance(type, true);
            call(receiver);
        }

        static Type FindType(Func<Type, bool> match)
        {
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a.IsDynamic) continue;
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (var t in types)
                    if (!t.IsAbstract && match(t))
                        return t;
            }
            return null;
        }
    }
}

namespace CN.Jpush.Android.Data
{
    public class JPushLocalNotification : Java.Lang.Object
    {
        public long NotificationId { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public string Extras { get; set; }
        public long BuilderId { get; set; }
        public DateTime BroadcastTime { get; private set; } = DateTime.Now;

        public void SetBroadcastTime(int year, int month, int day, int hour, int minute, int second)
        {
            // The SDK takes the month as Java's Calendar does, counting from 0; a month past the year rolls over.
            BroadcastTime = new DateTime(year, 1, 1).AddMonths(month).AddDays(day - 1).AddHours(hour).AddMinutes(minute).AddSeconds(second);
        }

        public void SetBroadcastTime(long broadcastTime)
        {
            BroadcastTime = DateTimeOffset.FromUnixTimeMilliseconds(broadcastTime).LocalDateTime;
        }
    }
}

namespace CN.Jpush.Android.Service
{
    /// <summary>The SDK's user service; the app declares a subclass with its action in the manifest.</summary>
    public class JCommonService : global::Android.App.Service
    {
        public JCommonService() { }
        public override global::Android.OS.IBinder OnBind(Intent intent) => null;
    }

    /// <summary>The SDK's receiver: JPush calls the callbacks; the base ones do nothing more.</summary>
    public class JPushMessageReceiver : BroadcastReceiver
    {
        public JPushMessageReceiver() { }

        public override void OnReceive(Context context, Intent intent) { }
        public virtual void OnAliasOperatorResult(Context p0, CN.Jpush.Android.Api.JPushMessage p1) { }
        public virtual void OnCheckTagOperatorResult(Context p0, CN.Jpush.Android.Api.JPushMessage p1) { }
        public virtual void OnTagOperatorResult(Context p0, CN.Jpush.Android.Api.JPushMessage p1) { }
        public virtual void OnMobileNumberOperatorResult(Context p0, CN.Jpush.Android.Api.JPushMessage p1) { }
        public virtual void OnMessage(Context p0, CN.Jpush.Android.Api.CustomMessage p1) { }
        public virtual void OnNotifyMessageArrived(Context p0, CN.Jpush.Android.Api.NotificationMessage p1) { }
        public virtual void OnNotifyMessageOpened(Context p0, CN.Jpush.Android.Api.NotificationMessage p1) { }
        public virtual void OnNotifyMessageDismiss(Context p0, CN.Jpush.Android.Api.NotificationMessage p1) { }
        public virtual void OnRegister(Context p0, string p1) { }
        public virtual void OnConnected(Context p0, bool p1) { }
    }
}

namespace CN.Jpush.Android.Core
{
    public class PushAction : Java.Lang.Object
    {
        public PushAction() { }
        public PushAction(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace CN.Jpush.Android.Messaging
{
    public class A : Java.Lang.Object
    {
        public A() { }
        public A(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace CN.Jpush.Android.Local
{
    public class ProxyActivityAction : Java.Lang.Object
    {
        public ProxyActivityAction() { }
        public ProxyActivityAction(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public abstract class JPushAction : Java.Lang.Object
    {
        protected JPushAction() { }
        protected JPushAction(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract Java.Lang.Object BeforLogin(Context p0, string p1, int p2, string p3);
        public abstract Java.Lang.Object HandleAction(Context p0, string p1, Java.Lang.Object p2);
        public abstract ProxyActivityAction GetPopWinActivity(Context p0);
        public abstract ProxyActivityAction GetPushActivity(Context p0);
        public abstract void HandleNotificationIntent(Context p0, Intent p1);
        public abstract void OnJPushMessageReceive(Context p0, JPushMessageReceiver p1, Intent p2);
        public abstract void OnMessage(Context p0, CN.Jpush.Android.Api.CustomMessage p1);
        public abstract void OnMultiAction(Context p0, Intent p1);
        public abstract void OnNotifyMessageArrived(Context p0, CN.Jpush.Android.Api.NotificationMessage p1);
        public abstract void OnNotifyMessageOpened(Context p0, CN.Jpush.Android.Api.NotificationMessage p1);
        public abstract void OnTagAliasResponse(Context p0, long p1, int p2, Intent p3);
        public abstract void SetAliasAndTags(Context p0, string p1, ICollection<string> p2, CN.Jpush.Android.Api.CallBackParams p3);
    }
}
