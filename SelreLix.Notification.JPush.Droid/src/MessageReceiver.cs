/*
 * Turns JPush SDK callbacks into the library's Core types and hands each one to the
 * NotificationService singleton. Arriving and opened notifications become NotificationInfo objects
 * with id, title, content and extras. Tag, tag-check and alias results become event args whose
 * Sequence tells which request they answer, and custom messages become Core.CustomMessage.
 * Subclasses pick, through _activityType, the activity that an opened notification launches.
 */
using System;
using System.Linq;
using Android.Content;
using CN.Jpush.Android.Service;

namespace SelreLix.Notification.JPush.Droid
{
    public abstract class MessageReceiver : JPushMessageReceiver
    {
        /// <summary>
        /// The activity started when a notification is opened; null leaves opening to the JPush
        /// base handler.
        /// </summary>
        protected abstract Type _activityType { get; set; }

        protected MessageReceiver()
        {
        }

        public override void OnNotifyMessageArrived(Context p0, CN.Jpush.Android.Api.NotificationMessage p1)
        {
            NotificationService.Instance.ReceiveNotification(new Core.NotificationInfo
            {
                Id = p1.NotificationId.ToString(),
                Title = p1.NotificationTitle,
                Message = p1.NotificationContent,
                Parameters = p1.NotificationExtras
            });

            // The service is told before the base handler runs.
            base.OnNotifyMessageArrived(p0, p1);
        }

        public override void OnNotifyMessageOpened(Context p0, CN.Jpush.Android.Api.NotificationMessage p1)
        {
            NotificationService.Instance.OpenNotification(new Core.NotificationInfo
            {
                Id = p1.NotificationId.ToString(),
                Title = p1.NotificationTitle,
                Message = p1.NotificationContent,
                Parameters = p1.NotificationExtras
            });

            // When a type is set, the base handler is skipped, so JPush's own open handling does
            // not also run.
            if (_activityType != null)
            {
                Intent launch = new Intent(p0, _activityType);
                // NewTask is needed because the activity is started from a receiver context, not
                // from an activity.
                launch.AddFlags(ActivityFlags.NewTask);
                p0.StartActivity(launch);
            }
            else
            {
                base.OnNotifyMessageOpened(p0, p1);
            }
        }

        public override void OnTagOperatorResult(Context p0, CN.Jpush.Android.Api.JPushMessage p1)
        {
            var notificationService = NotificationService.Instance;
            var e = new Core.TagOperatorCompletedEventArgs();
            // Enum.ToObject accepts any integer, so a code or sequence the Core enums do not
            // define still becomes a value instead of throwing; here the sequence is 4 to 8, as
            // sent by the tag methods of NotificationService.
            e.ErrorCode = (Core.ErrorCode)Enum.ToObject(typeof(Core.ErrorCode), p1.ErrorCode);
            e.Sequence = (Core.Sequence)Enum.ToObject(typeof(Core.Sequence), p1.Sequence);
            // ToList copies the returned tags into a new list and needs p1.Tags to be non-null.
            e.Tags = p1.Tags.ToList();
            notificationService.OnTagOperatorCompleted(e);
        }

        public override void OnCheckTagOperatorResult(Context p0, CN.Jpush.Android.Api.JPushMessage p1)
        {
            var notificationService = NotificationService.Instance;
            var e = new Core.CheckTagOperatorCompletedEventArgs();
            e.ErrorCode = (Core.ErrorCode)Enum.ToObject(typeof(Core.ErrorCode), p1.ErrorCode);
            e.Sequence = (Core.Sequence)Enum.ToObject(typeof(Core.Sequence), p1.Sequence);
            // CheckTag and its bind state answer a CheckTagState request, sent with sequence 9.
            e.CheckTag = p1.CheckTag;
            e.TagCheckStateResult = p1.TagCheckStateResult;
            notificationService.OnCheckTagOperatorCompleted(e);
        }

        public override void OnAliasOperatorResult(Context p0, CN.Jpush.Android.Api.JPushMessage p1)
        {
            var notificationService = NotificationService.Instance;
            var e = new Core.AliasOperatorCompletedEventArgs();
            e.ErrorCode = (Core.ErrorCode)Enum.ToObject(typeof(Core.ErrorCode), p1.ErrorCode);
            e.Sequence = (Core.Sequence)Enum.ToObject(typeof(Core.Sequence), p1.Sequence);
            // Alias results carry sequence 1, 2 or 3, for set, delete and get alias.
            e.Alias = p1.Alias;
            notificationService.OnAliasOperatorCompleted(e);
        }

        public override void OnMessage(Context p0, global::CN.Jpush.Android.Api.CustomMessage p1)
        {
            var customMessage = new Core.CustomMessage(p1.MessageId, p1.Message, p1.Extra);
            NotificationService.Instance.OnCustomMessageReceived(customMessage);
        }
    }
}
