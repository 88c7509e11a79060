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
        public class AppMessageReceiver : MessageReceiver
        {
            public static Type OpenActivity;
            protected override Type _activityType { get => OpenActivity; set => OpenActivity = value; }
        }

        [Fact]
        public void NotificationService_KeepsAndReportsTagsAndAlias()
        {
            var activity = DroidStart.Start();
            JPushInterface.Reset();
            JPushInterface.ReceiverType = typeof(AppMessageReceiver);
            var service = NotificationService.Instance;
            Assert.True(service.Initialize(activity));

            var tagResults = new List<TagOperatorCompletedEventArgs>();
            var checks = new List<CheckTagOperatorCompletedEventArgs>();
            var aliases = new List<AliasOperatorCompletedEventArgs>();
            EventHandler<TagOperatorCompletedEventArgs> onTags = (s, e) => tagResults.Add(e);
            EventHandler<CheckTagOperatorCompletedEventArgs> onCheck = (s, e) => checks.Add(e);
            EventHandler<AliasOperatorCompletedEventArgs> onAlias = (s, e) => aliases.Add(e);
            service.TagOperatorCompleted += onTags;
            service.CheckTagOperatorCompleted += onCheck;
            service.AliasOperatorCompleted += onAlias;
            try
            {
                service.SetTags(new List<string> { "a", "b" });
                service.AddTags(new List<string> { "c" });
                service.DeleteTags(new List<string> { "a" });
                Assert.Equal(new[] { Sequence.SET_TAGS, Sequence.ADD_TAGS, Sequence.DELETE_TAGS }, tagResults.Select(e => e.Sequence));
                Assert.Equal(new[] { "b", "c" }, tagResults.Last().Tags);
                Assert.Equal(ErrorCode.Succeed, tagResults.Last().ErrorCode);

                service.CheckTagState("b");
                service.CheckTagState("a");
                Assert.True(checks[0].TagCheckStateResult);
                Assert.False(checks[1].TagCheckStateResult);
                Assert.Equal(Sequence.CHECK_TAG_BIND_STATE, checks[1].Sequence);

                service.CleanTags();
                service.GetAllTags();
                Assert.Equal(Sequence.GET_ALL_TAGS, tagResults.Last().Sequence);
                Assert.Empty(tagResults.Last().Tags);

                service.SetAlias("13800000000");
                service.GetAlias();
                Assert.Equal("13800000000", aliases.Last().Alias);
                Assert.Equal(Sequence.GET_ALIAS, aliases.Last().Sequence);
                service.DeleteAlias();
                service.GetAlias();
                Assert.Null(aliases.Last().Alias);
            }
            finally
            {
                service.TagOperatorCompleted -= onTags;
                service.CheckTagOperatorCompleted -= onCheck;
                service.AliasOperatorCompleted -= onAlias;
                // The receiver set above is this test's; a later start takes the one the app's manifest names.
                JPushInterface.ReceiverType = null;
            }
        }

        [Fact]
        public void NotificationService_KeepsReceivedAndOpenedNotifications()
        {
            var activity = DroidStart.Start();
            var service = NotificationService.Instance;
            service.Initialize(activity);
            service.Clear();
            var receiver = new AppMessageReceiver();
            AppMessageReceiver.OpenActivity = null;

            NotificationInfo raised = null;
            EventHandler<NotificationEventArgs> onReceived = (s, e) => raised = e.NotificationInfo;
            service.NotificationReceived += onReceived;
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
            Assert.Equal("7", received.Id);
            Assert.Equal("{\"id\":1}", received.Parameters);
            Assert.Null(service.GetLatestReceivedNotification());

            // Opened before the app listens: kept until the app asks for it.
            receiver.OnNotifyMessageOpened(activity, new NotificationMessage { NotificationId = 8, NotificationTitle = "t", NotificationContent = "c" });
            Assert.Equal("8", service.GetLatestOpenedNotificationInfo().Id);
            Assert.Null(service.GetLatestOpenedNotificationInfo());

            // Opened with an activity to show: the app is started on a new task.
            AppMessageReceiver.OpenActivity = typeof(Android.App.Activity);
            Android.Runtime.StandInSystem.StartedActivities.Clear();
            receiver.OnNotifyMessageOpened(activity, new NotificationMessage { NotificationId = 9 });
            var started = Android.Runtime.StandInSystem.StartedActivities.Single();
            Assert.Equal(typeof(Android.App.Activity), started.ComponentType);
            Assert.True(started.Flags.HasFlag(Android.Content.ActivityFlags.NewTask));
            AppMessageReceiver.OpenActivity = null;
        }
    }
}
