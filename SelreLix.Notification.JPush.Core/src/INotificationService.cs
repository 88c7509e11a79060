/*
 * Contract for a push notification service: initialize it, handle permission and settings, manage
 * the device's tags and alias, and schedule local notifications. Tag and alias methods return
 * void, so their outcomes can only reach a caller through the matching *OperatorCompleted event,
 * whose arguments carry an ErrorCode and a Sequence. Received and opened notifications are raised
 * as events, and the GetLatest methods let a caller fetch them later.
 */
using System;
using System.Collections.Generic;

namespace SelreLix.Notification.JPush.Core
{
    public interface INotificationService
    {
        event EventHandler<NotificationEventArgs> NotificationReceived;
        event EventHandler<NotificationEventArgs> NotificationOpened;
        event EventHandler<TagOperatorCompletedEventArgs> TagOperatorCompleted;
        event EventHandler<CheckTagOperatorCompletedEventArgs> CheckTagOperatorCompleted;
        event EventHandler<AliasOperatorCompletedEventArgs> AliasOperatorCompleted;
        event EventHandler<CustomMessageReceivedEventArgs> CustomMessageReceived;
        event EventHandler<NotificationStatusChangedEventArgs> NotificationStatusChanged;

        /// <summary>
        /// The parameter is an untyped object defaulting to null, and each implementation decides
        /// what it means.
        /// </summary>
        bool Initialize(object para = null);
        void RequestPermission();
        bool IsNotificationEnabled();
        void OpenSettingsForNotication();

        void ReceiveNotification(NotificationInfo notificationInfo);
        NotificationInfo GetLatestReceivedNotification();

        void OpenNotification(NotificationInfo notificationInfo);
        NotificationInfo GetLatestOpenedNotificationInfo();

        void SetTags(List<string> tags);
        void AddTags(List<string> tags);
        void DeleteTags(List<string> tags);
        void GetAllTags();
        void CleanTags();
        void CheckTagState(string tag);

        void SetAlias(string alias);
        void DeleteAlias();
        void GetAlias();

        void AddLocalNotification(LocalNotificationInfo localNotificationInfo);
    }
}
