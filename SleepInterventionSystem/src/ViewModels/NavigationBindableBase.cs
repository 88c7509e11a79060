/*
 * Shared base for view models: it holds the navigation service and an optionally resolved
 * notification service, and tracks busy and navigation-lock state. RunTask wraps awaited work so
 * that IsBusy and CanNavigate follow it and the start time feeds a 3-second navigation throttle.
 * Opened push notifications carry JSON parameters that are parsed into OpenNotificationInfo and
 * routed on the main thread. Depending on the type, the route is a web page, a popup, a sleep-mode
 * switch on the intervention page, or a named page. ViewModelBase attaches the notification
 * handlers when its page is navigated to and detaches them when leaving.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using SelreLix.Notification.JPush.Core;
using Newtonsoft.Json;
using Prism;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Navigation.TabbedPages;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Views;
using Xamarin.Forms;

namespace SleepInterventionSystem.ViewModels
{
    public class NavigationBindableBase
        : BindableBase, IDestructible
    {
        /// <summary>
        /// Set when RunTask starts, and reset to DateTime.MinValue in ViewModelBase.OnNavigatedTo
        /// so a newly shown page can navigate at once.
        /// </summary>
        protected DateTime _prevNavigationTime;

        public INavigationService NavigationService { get; private set; }

        public INotificationService NotificationService { get; protected set; }

        private string _title;
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        private bool isBusy;
        public bool IsBusy
        {
            get => isBusy;
            set => SetProperty(ref isBusy, value);
        }

        private bool canNavigate = true;
        public bool CanNavigate
        {
            get => canNavigate;
            set => SetProperty(ref canNavigate, value);
        }

        public NavigationBindableBase(INavigationService navigationService)
        {
            NavigationService = navigationService;

            try
            {
                // If resolution fails, the exception is swallowed and NotificationService stays
                // null; each use in this class checks for null first.
                NotificationService = Prism.PrismApplicationBase.Current.Container.Resolve(typeof(INotificationService)) as INotificationService;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Delegate forms of ShouldAllowNavigation for code that needs a Func rather than a method
        /// call.
        /// </summary>
        public Func<bool> AllowNavigation => ShouldAllowNavigation;

        public Func<object, bool> AllowNavigationWithArg => ShouldAllowNavigation;

        protected virtual bool ShouldAllowNavigation()
        {
            // Requires both that more than 3 seconds have passed since the last RunTask started
            // and that navigation is unlocked. A task started at time t allows navigation only
            // after t+3 s and after it has finished.
            return _prevNavigationTime.AddSeconds(3) < DateTime.Now && CanNavigate;
        }

        protected virtual bool ShouldAllowNavigation(object arg)
        {
            return ShouldAllowNavigation();
        }

        protected async Task NavigateAsync(string name, INavigationParameters parameters = null)
        {
            // Routing through RunTask makes every navigation lock further navigation and restart
            // the throttle.
            await RunTask(NavigationService.NavigateAsync(name, parameters));
        }

        /// <summary>
        /// Runs a task while setting IsBusy, and by default locks navigation until it ends. A token
        /// that is already cancelled skips the task entirely, with no busy flicker. A task
        /// cancellation is swallowed and clears IsBusy and unlocks navigation again.
        /// </summary>
        protected async Task RunTask(Task task, bool handleException = true, bool lockNavigation = true,
            CancellationTokenSource token = null,
            [CallerMemberName]string caller = "")
        {
            if (token != null && token.IsCancellationRequested)
                return;

            Exception exception = null;
            try
            {
                UpdateIsBusy(true, lockNavigation);

                // The timestamp is taken before awaiting, so the 3-second window counts from the
                // start of the task.
                _prevNavigationTime = DateTime.Now;

                await task;

                // Ending the task clears IsBusy and unlocks navigation.
                UpdateIsBusy(false, false);
            }
            catch (TaskCanceledException)
            {
                UpdateIsBusy(false, false);
            }
            catch (AggregateException aex)
            {
                // Unwraps to the innermost exception so the rethrown or logged cause is the real
                // failure.
                var ex = aex.InnerException;
                while (ex.InnerException != null)
                    ex = ex.InnerException;
                exception = ex;
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            if (exception != null)
            {
                // When handleException is false the exception is rethrown before the reset below,
                // leaving IsBusy and CanNavigate as set at the start.
                if (!handleException)
                    throw exception;

                UpdateIsBusy(false, false);
            }
        }

        private void UpdateIsBusy(bool isBusy, bool lockNavigation = true)
        {
            IsBusy = isBusy;
            // CanNavigate is the inverse of lockNavigation: (true, true) locks navigation and
            // (false, false) releases it.
            CanNavigate = !lockNavigation;
        }

        protected void SubscribeNotification()
        {
            if (NotificationService != null)
            {
                // Detaching first makes repeated calls, such as one per OnNavigatedTo, attach each
                // handler only once.
                UnsubscribeNotification();

                NotificationService.NotificationReceived += NotificationService_NotificationReceived;
                NotificationService.NotificationOpened += NotificationService_NotificationOpened;
                NotificationService.NotificationStatusChanged += NotificationService_NotificationStatusChanged;

                NotificationService.AliasOperatorCompleted += NotificationService_AliasOperatorCompleted;
                NotificationService.TagOperatorCompleted += NotificationService_TagOperatorCompleted;
                NotificationService.CheckTagOperatorCompleted += NotificationService_CheckTagOperatorCompleted;
                NotificationService.CustomMessageReceived += NotificationService_CustomMessageReceived;
            }
        }

        protected void UnsubscribeNotification()
        {
            if (NotificationService != null)
            {
                NotificationService.NotificationReceived -= NotificationService_NotificationReceived;
                NotificationService.NotificationOpened -= NotificationService_NotificationOpened;
                NotificationService.NotificationStatusChanged -= NotificationService_NotificationStatusChanged;

                NotificationService.AliasOperatorCompleted -= NotificationService_AliasOperatorCompleted;
                NotificationService.TagOperatorCompleted -= NotificationService_TagOperatorCompleted;
                NotificationService.CheckTagOperatorCompleted -= NotificationService_CheckTagOperatorCompleted;
                NotificationService.CustomMessageReceived -= NotificationService_CustomMessageReceived;
            }
        }

        protected virtual void NotificationService_CustomMessageReceived(object sender, CustomMessageReceivedEventArgs e)
        {
        }

        protected virtual void NotificationService_CheckTagOperatorCompleted(object sender, CheckTagOperatorCompletedEventArgs e)
        {
        }

        protected virtual void NotificationService_TagOperatorCompleted(object sender, TagOperatorCompletedEventArgs e)
        {
            switch (e.Sequence)
            {
                case Sequence.SET_TAGS:
                    // Records success of tag setting. A failure never
                    // resets the flag.
                    if (e.ErrorCode == ErrorCode.Succeed)
                    {
                        SleepInterventionSystem.Helpers.Settings.Instance.SetTagsSucceed = true;
                    }
                    break;
            }
        }

        protected virtual void NotificationService_AliasOperatorCompleted(object sender, AliasOperatorCompletedEventArgs e)
        {
        }

        protected virtual void NotificationService_NotificationStatusChanged(object sender, NotificationStatusChangedEventArgs e)
        {
        }

        /// <summary>
        /// Passes the service's most recent opened-notification info through the same handler used
        /// for live opened events.
        /// </summary>
        internal void OpenNotificationWhenLaunch()
        {
            var latestOpenedInfo = NotificationService?.GetLatestOpenedNotificationInfo();
            if (latestOpenedInfo != null)
            {
                NotificationService_NotificationOpened(NotificationService, new NotificationEventArgs { NotificationInfo = latestOpenedInfo });
            }
        }

        /// <summary>
        /// Parameters are stringified and parsed as JSON; malformed JSON is swallowed and nothing
        /// happens. A parsed payload is routed, and then its id is reported to the server.
        /// </summary>
        protected virtual async void NotificationService_NotificationOpened(object sender, NotificationEventArgs e)
        {
            if (e.NotificationInfo.Parameters != null && !string.IsNullOrEmpty(e.NotificationInfo.Parameters.ToString()))
            {
                OpenNotificationInfo openNotificationInfo = null;
                try
                {
                    openNotificationInfo = JsonConvert.DeserializeObject<OpenNotificationInfo>(e.NotificationInfo.Parameters.ToString());
                }
                catch (Exception)
                {
                }
                if (openNotificationInfo != null)
                {
                    
                    // ReceiveOpenNotificationInfo is async void, so the report below does not wait
                    // for navigation to finish.
                    ReceiveOpenNotificationInfo(openNotificationInfo);

                    await WebAPIHelper.OpenPushRecord(openNotificationInfo.id);
                }
            }
        }

        protected async void ReceiveOpenNotificationInfo(OpenNotificationInfo openNotificationInfo)
        {
            // Marshalled to the main thread because navigation and alerts are UI work.
            await Device.InvokeOnMainThreadAsync(async () =>
            {
               
                // Enum.ToObject accepts any integer; an undefined value falls to the default
                // branch and does nothing.
                var notificationPageType = (NotificationPageType)Enum.ToObject(typeof(NotificationPageType), openNotificationInfo.type);
                try
                {
                    switch (notificationPageType)
                    {
                        case NotificationPageType.WebUrl:
                            await NavigationService.NavigateAsync(nameof(HybridWebViewPage), new NavigationParameters { 
                                { "Title", openNotificationInfo.title },
                                { "Source", openNotificationInfo.url },
                            });
                            break;
                        case NotificationPageType.Popup:
                            // For popups the url field carries JSON for NotificationPopupInfo; a
                            // parse failure is absorbed by the empty catch below.
                            var notificationPopupInfo = JsonConvert.DeserializeObject<NotificationPopupInfo>(openNotificationInfo.url);
                            await NavigationService.NavigateAsync(nameof(NotificationPopupPage), new NavigationParameters { { "Info", notificationPopupInfo}, { "NotificationPageType" ,notificationPageType} });
                            break;
                        case NotificationPageType.Page:
                            if (!string.IsNullOrEmpty( openNotificationInfo.url))
                            {
                                // A url that exactly matches a SleepType member name
                                // (case-sensitive) switches the sleep mode.
                                if(Enum.GetNames(typeof(SleepType)).Contains(openNotificationInfo.url))
                                {
                                    // An active session must be confirmed for stopping; a cancel,
                                    // or no dialog service, returns without switching.
                                    if(InterventionPage.SleepControl?.Status == ProcessStatus.IsStarted)
                                    {
                                        var ret = PrismApplicationBase.Current.Container.Resolve(typeof(Prism.Services.IPageDialogService)) is Prism.Services.IPageDialogService pageDialog
                                            && await pageDialog.DisplayAlertAsync("提示", $"是否要结束{StringHelper.GetSleepTypeString()}", "确定", "取消");
                                        if (!ret)
                                            return;

                                        await InterventionPage.SleepControl.Stop();
                                    }
                                    SleepType sleepType = (SleepType)Enum.Parse(typeof(SleepType), openNotificationInfo.url);
                                    // None keeps the current mode unless it is Refresh, which
                                    // becomes Auto when a mattress with an endpoint is saved and
                                    // Sleep otherwise.
                                    if (sleepType != SleepType.None)
                                    { //  当推送传过来的是睡眠类型的*一*种时:转换。
                                        Settings.Instance.SleepType = (SleepType)Enum.Parse(typeof(SleepType), openNotificationInfo.url);
                                    }
                                    else if (Settings.Instance.SleepType == SleepType.Refresh)
                                    {
                                        if(Settings.Instance.DeviceSettings.FirstOrDefault(d => d.DeviceType == DeviceType.Mattress && d.EndPoint != null) != null)
                                            Settings.Instance.SleepType = SleepType.Auto;
                                        else
                                            Settings.Instance.SleepType = SleepType.Sleep;
                                    }
                                    var path = NavigationService.GetNavigationUriPath();
                                    var names = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                                    // If the tabbed page is already somewhere in the stack, the
                                    // intervention page is opened above it. Otherwise it
                                    // builds a fresh tabbed page with its three tabs.
                                    if (names.Any(p => p.Contains(nameof(MainPrismTabbedPage))))
                                    {
                                        await NavigationService.NavigateAsync(nameof(InterventionPage));
                                    }
                                    else
                                    {
                                        await NavigationService.NavigateAsync($"{nameof(MainPrismTabbedPage)}?createTab={nameof(HomePage)}&createTab={nameof(HistoryPage)}&createTab={nameof(UserPage)}");
                                    }
                                }
                                //跳界面
                                else if (openNotificationInfo.url.ToLower().Contains("page"))
                                {
                                    await NavigationService.NavigateAsync(openNotificationInfo.url);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                catch
                {

                }
            });
        }

        protected virtual void NotificationService_NotificationReceived(object sender, NotificationEventArgs e)
        {
        }

        public virtual void Destroy()
        {
            // Detaches every handler and drops the service so a destroyed view model no longer
            // receives notifications.
            UnsubscribeNotification();

            NotificationService = null;
        }
    }

    /// <summary>
    /// Shape of the JSON in a notification's parameters; type selects the NotificationPageType, and
    /// url is read as a link, popup JSON, sleep type name or page path depending on that type.
    /// </summary>
    public class OpenNotificationInfo
    {
        public int id { get; set; }
        public int type { get; set; }
        public string title { get; set; }
        public string url { get; set; }

    }

    /// <summary>
    /// Popup payload parsed from OpenNotificationInfo.url; it inherits the base fields.
    /// </summary>
    public class NotificationPopupInfo : OpenNotificationInfo
    {
        public string image { get; set; }
        public string imgage { get; set; }//imgage服务器设置不生效，这边兼容处理
        public string method { get; set; }


    }

    /// <summary>
    /// Ties notification handling to page visibility: handlers are attached on arrival and detached
    /// on leaving.
    /// </summary>
    public class ViewModelBase : NavigationBindableBase, INavigationAware, INavigatedAware
    {
        public ViewModelBase(INavigationService navigationService)
            : base(navigationService)
        {
            
        }

        public virtual void OnNavigatedFrom(INavigationParameters parameters)
        {
            UnsubscribeNotification();
        }
        public virtual void OnNavigatedTo(INavigationParameters parameters)
        {
            SubscribeNotification();

            // Resetting the timestamp lets this page navigate immediately even if the previous
            // page's task started less than 3 seconds ago.
            _prevNavigationTime = DateTime.MinValue;
        }
    }
}
