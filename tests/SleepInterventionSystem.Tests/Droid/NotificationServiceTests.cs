/*
 * Checks the singleton NotificationService through a MessageReceiver subclass. A received
 * notification raises NotificationReceived and is held until it is taken once. An opened
 * notification is held the same way. When the receiver has an activity type, opening a
 * notification starts that activity with the NewTask flag. The static activity type is shared
 * state, so the test sets it to null at the start and at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CN.Jpush.Android.Api;
using SelreLix.Notification.JPush.Core;
using SelreLix.Notification.JPush.Droid;
using Xunit;

namespace SleepInterventionSystem.Tests.Droid
{
    [Collection("App")]
    public class NotificationServiceTests
    {
        /// <summary>
        /// The receiver's activity type is routed to a static field, so the test can change it
        /// between calls on the same receiver.
        /// </summary>
        public class AppMessageReceiver : MessageReceiver
        {
            public static Type OpenActivity;
            protected override Type _activityType { get => OpenActivity; set => OpenActivity = value; }
        }

        [Fact]
        public void NotificationService_KeepsReceivedAndOpenedNotifications()
        {
            var activity = DroidStart.Start();
            var service = NotificationService.Instance;
            service.Initialize(activity);
            // Instance is a singleton, so notifications left by earlier tests are cleared first.
            service.Clear();
            var receiver = new AppMessageReceiver();
            AppMessageReceiver.OpenActivity = null;

            NotificationInfo raised = null;
            EventHandler<NotificationEventArgs> onReceived = (s, e) => raised = e.NotificationInfo;
            service.NotificationReceived += onReceived;
            // The handler is removed in finally so that the singleton keeps no reference to this
            // test's lambda, even if delivery throws.
            try
            {
                receiver.OnNotifyMessageArrived(activity, new NotificationMessage { NotificationId = 7, NotificationTitle = "睡眠报告", NotificationContent = "已生成", NotificationExtras = "{\"id\":1}" });
            }
            finally
            {
                service.NotificationReceived -= onReceived;
            }
            Assert.Equal("睡眠报告", raised.Title);
            var received = service.GetLatestReceivedNotification();
            // The id is NotificationId as a string, and Parameters holds the extras text
            // unchanged.
            Assert.Equal("7", received.Id);
            Assert.Equal("{\"id\":1}", received.Parameters);
            // A second read gives null: each received notification is handed out once.
            Assert.Null(service.GetLatestReceivedNotification());

            // Opened before the app listens: kept until the app asks for it.
            receiver.OnNotifyMessageOpened(activity, new NotificationMessage { NotificationId = 8, NotificationTitle = "t", NotificationContent = "c" });
            Assert.Equal("8", service.GetLatestOpenedNotificationInfo().Id);
            Assert.Null(service.GetLatestOpenedNotificationInfo());

            // Opened with an activity to show: the app is started on a new task.
            AppMessageReceiver.OpenActivity = typeof(Android.App.Activity);
            // Emptied first so that Single() sees only the start caused by the next call.
            Android.Runtime.StandInSystem.StartedActivities.Clear();
            receiver.OnNotifyMessageOpened(activity, new NotificationMessage { NotificationId = 9 });
            var started = Android.Runtime.StandInSystem.StartedActivities.Single();
            Assert.Equal(typeof(Android.App.Activity), started.ComponentType);
            Assert.True(started.Flags.HasFlag(Android.Content.ActivityFlags.NewTask));
            AppMessageReceiver.OpenActivity = null;
        }
    }
}
