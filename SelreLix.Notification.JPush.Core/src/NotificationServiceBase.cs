/*
 * Base implementation of INotificationService that leaves the permission, settings, tag, alias and
 * local-notification work abstract and supplies the shared event plumbing. Subclasses or other
 * code report results by calling the public On* methods, which raise the matching event only if a
 * handler is attached. Incoming notifications pass through ReceiveNotification and
 * OpenNotification, which store them in two protected fields. The GetLatest methods read and clear
 * those fields, so each stored notification is returned at most once.
 */
using System;
using System.Collections.Generic;

namespace SelreLix.Notification.JPush.Core
{
    public abstract class NotificationServiceBase : INotificationService
    {
        protected NotificationServiceBase()
        {
        }

        #region Fields

        /// <summary>
        /// Holds an opened notification only while no NotificationOpened handler was attached to
        /// take it, and is cleared when a handler is present or when the notification is fetched.
        /// </summary>
        protected NotificationInfo _latestOpenedNotification;
        /// <summary>
        /// Set on every receive, whether or not anyone subscribes, and cleared only by
        /// GetLatestReceivedNotification.
        /// </summary>
        protected NotificationInfo _latestReceivedNotification;

        #endregion

        public abstract bool Initialize(object para = null);

        public abstract void RequestPermission();

        public abstract bool IsNotificationEnabled();

        public abstract void OpenSettingsForNotication();

        public abstract void SetTags(List<string> tags);

        public abstract void AddTags(List<string> tags);

        public abstract void DeleteTags(List<string> tags);

        public abstract void GetAllTags();

        public abstract void CleanTags();

        public abstract void CheckTagState(string tag);

        public abstract void SetAlias(string alias);

        public abstract void DeleteAlias();

        public abstract void GetAlias();

        public abstract void AddLocalNotification(LocalNotificationInfo localNotificationInfo);

        #region Events

        public event EventHandler<NotificationEventArgs> NotificationReceived;

        public event EventHandler<NotificationEventArgs> NotificationOpened;

        public void OnTagOperatorCompleted(TagOperatorCompletedEventArgs e)
        {
            TagOperatorCompleted?.Invoke(this, e);
        }

        public event EventHandler<TagOperatorCompletedEventArgs> TagOperatorCompleted;

        public void OnCheckTagOperatorCompleted(CheckTagOperatorCompletedEventArgs e)
        {
            CheckTagOperatorCompleted?.Invoke(this, e);
        }

        public event EventHandler<CheckTagOperatorCompletedEventArgs> CheckTagOperatorCompleted;

        public void OnAliasOperatorCompleted(AliasOperatorCompletedEventArgs e)
        {
            AliasOperatorCompleted?.Invoke(this, e);
        }

        public event EventHandler<AliasOperatorCompletedEventArgs> AliasOperatorCompleted;

        /// <summary>
        /// The args object is built only when a handler is attached, because the null-conditional
        /// call skips evaluating the arguments.
        /// </summary>
        public void OnCustomMessageReceived(CustomMessage customMessage)
        {
            CustomMessageReceived?.Invoke(this, new CustomMessageReceivedEventArgs(customMessage));
        }

        public event EventHandler<CustomMessageReceivedEventArgs> CustomMessageReceived;

        public void OnNotificationStatusChanged(bool isOn)
        {
            NotificationStatusChanged?.Invoke(this, new NotificationStatusChangedEventArgs(isOn));
        }

        public event EventHandler<NotificationStatusChangedEventArgs> NotificationStatusChanged;

        #endregion

        #region INotificationService Implement

        /// <summary>
        /// The notification is stored before the event is raised, so a handler that calls
        /// GetLatestReceivedNotification gets this same notification and clears it.
        /// </summary>
        public virtual void ReceiveNotification(NotificationInfo notificationInfo)
        {
            _latestReceivedNotification = notificationInfo;

            NotificationReceived?.Invoke(this, new NotificationEventArgs {NotificationInfo = notificationInfo});
        }

        public virtual NotificationInfo GetLatestReceivedNotification()
        {
            var latestReceivedNotification = _latestReceivedNotification;
            // Read-once: receive A, the first get returns A, and a second get returns null until
            // another notification arrives.
            _latestReceivedNotification = null;
            return latestReceivedNotification;
        }

        public virtual void OpenNotification(NotificationInfo notificationInfo)
        {
            // With no handler attached, the notification is kept so a caller that subscribes later
            // can still fetch it.
            if (NotificationOpened == null)
            {
                _latestOpenedNotification = notificationInfo;
            }
            else
            {
                // A handler is present, so any older pending notification is dropped and only this
                // one is delivered.
                _latestOpenedNotification = null;
                NotificationOpened?.Invoke(this, new NotificationEventArgs {NotificationInfo = notificationInfo});
            }
        }

        public virtual NotificationInfo GetLatestOpenedNotificationInfo()
        {
            var latestOpenedNotification = _latestOpenedNotification;
            _latestOpenedNotification = null;
            return latestOpenedNotification;
        }

        #endregion
    }
}
