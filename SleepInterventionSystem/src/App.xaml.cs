/*
 * Boots the Prism app and drives what happens at each lifecycle event. OnInitialized sets up the
 * shared screen, log and notification services, adds font and color resources and picks a light or
 * dark theme. It then chooses a start page from the saved user and runs the startup work one step
 * at a time: database setup, uploading stored records and error logs, the Android update check and
 * the mattress update check. Last, it lets the top page's view model open a launch notification.
 * RegisterTypes pairs each page with its view model so that navigation URIs can resolve, and the
 * lifecycle overrides switch SleepPeriodCircle updates off and on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using SleepInterventionSystem.DAL;
using SelreLix.Core.Services;
using SelreLix.Notification.JPush.Core;
using SelreLix.Xamarin.Device;
using Prism;
using Prism.DryIoc;
using Prism.Ioc;
using Prism.Plugin.Popups;
using SleepInterventionSystem.Controls;
using SleepInterventionSystem.Models;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.ViewModels;
using SleepInterventionSystem.Views;
using Syncfusion.Licensing;
using Syncfusion.SfPicker.XForms;
using WeChat.Core;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem
{
    public partial class App : PrismApplication
    {
        public static IScreenService ScreenService;
        public static ILogService LogService;
        /// <summary>
        /// Stays null if resolving it throws in OnInitialized, so code that uses it checks for null
        /// first.
        /// </summary>
        public static INotificationService NotificationService;
        public const bool CanResume = false;
        /// <summary>
        /// A Prism navigation URI whose createTab parameters add the Home, History and User tabs in
        /// that order; it is used after a "MainNavigationPage/" prefix.
        /// </summary>
        public const string DefaultMainPageUri = "MainPrismTabbedPage?createTab=HomePage&createTab=HistoryPage&createTab=UserPage";
        public const bool IsBeta = false;
        public static int screenWidth;
        public static int screenHeight;
        /// <summary>
        /// The parameterless constructor passes a null platform initializer to the base class.
        /// </summary>
        public App() : this(null) { }
        public App(IPlatformInitializer initializer) : base(initializer) { }

        /// <summary>
        /// Because this is async void, the caller gets control back at the first await, and the
        /// steps after it run as each awaited call finishes.
        /// </summary>
        protected override async void OnInitialized()
        {
            ServerAddress.Apply();
            Device.SetFlags(new[] { "RadioButton_Experimental" });
            LogService = DependencyService.Get<ILogService>();
            ScreenService = DependencyService.Get<IScreenService>();
            try
            {
                // The resolve is wrapped so that a missing registration leaves NotificationService
                // null instead of stopping startup; push tagging is then skipped.
                NotificationService = Container.Resolve(typeof(INotificationService)) as INotificationService;
            }
            catch (Exception)
            {
            }
            // The design width is set before the FONT entries below are read, so any scaling they
            // do uses 1080.
            ScreenService.DesignWidth = 1080;

            //全局字体
            Resources.Add("ss", ScreenService);
            Resources.Add("FontSizeMicro", ScreenService.FONT["8"]);
            Resources.Add("FontSizeSmall", ScreenService.FONT["10"]);
            Resources.Add("FontSizeMiddle", ScreenService.FONT["15"]);
            Resources.Add("FontSizeLarge", ScreenService.FONT["20"]);
            Resources.Add("FontSizeTitle", ScreenService.FONT["30"]);
            Resources.Add("FontSizeHuge", ScreenService.FONT["45"]);
            // Unlike the entries above, this size comes from the platform's Medium label size, not
            // from the screen service.
            Resources.Add("FontSizeMiddleLabel", Device.GetNamedSize(NamedSize.Medium, typeof(Label)));
            Resources.Add("PrimaryColor", Color.FromRgb(33, 150, 243));
            SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");
            // Points the picker's localized strings at an embedded resource set in this app's
            // assembly.
            PickerResourceManager.Manager = new System.Resources.ResourceManager("SleepInterventionSystem.Resources.Syncfusion.SfPicker.XForms", Current.GetType().Assembly);
            InitializeComponent();
            var weChatHelper = Container.Resolve<IWeChatHelper>();
            // Android gets an empty second argument and iOS gets a URL; on other platforms the
            // helper is resolved but never initialized.
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    weChatHelper.Initialize("YOUR_WECHAT_APP_ID", string.Empty);
                    break;
                case Device.iOS:
                    weChatHelper.Initialize("YOUR_WECHAT_APP_ID", "https://app.example/esleep/");
                    break;
                default:
                    break;
            }
            ThemeHelper.Initialize();
            // Uses the local hour: from 20:00 through 06:59 the theme is Dark, so hour 6 gives
            // Dark, hour 7 gives Light and hour 20 gives Dark.
            if (DateTime.Now.Hour >= 20 || DateTime.Now.Hour < 7)
            {
                ThemeHelper.ChangeTheme("Dark");
            }
            else
            {
                ThemeHelper.ChangeTheme("Light");
            }
            // Xamarin.Essentials needs Track to run before VersionTracking data is read;
            // CheckUpdate reads CurrentBuild later.
            VersionTracking.Track();
            Settings.Instance.Initialize();
            var user = Settings.Instance.User;
            // The saved user counts as signed in only if it exists, has a phone number and passes
            // CheckBasicInfo; in every other case the session is cleared and the login page is
            // shown.
            if (user != null && !string.IsNullOrEmpty(user.MobilePhone) && user.CheckBasicInfo())
            {
                // While this first-launch flag is set, the device list opens instead of the tabbed
                // main page.
                if (Settings.Instance.IsFirstLaunchForVersion18)
                {
                    await NavigationService.NavigateAsync("MainNavigationPage/DeviceListPage");
                }
                else
                {
                    await NavigationService.NavigateAsync($"MainNavigationPage/{DefaultMainPageUri}");
                }
                if (!string.IsNullOrEmpty(Settings.Instance.UUID))
                {
                  // Runs only when a UUID is stored; the UUID is checked again once the login call
                  // returns.
                  await WebAPIHelper.LoginAsync(Settings.Instance.UUID);
                    if (!string.IsNullOrEmpty(Settings.Instance.UUID) && !Settings.Instance.SetTagsSucceed && NotificationService != null)
                    {
                        // The push tag is the UUID without hyphens, so "ab-cd" becomes "abcd". It
                        // is sent only while SetTagsSucceed is false and a notification service
                        // exists.
                        NotificationService.SetTags(new List<string> { Settings.Instance.UUID.Replace("-","") });
                    }
                }
            }
            else
            {
                //登录
                Settings.Instance.Logout();
                await NavigationService.NavigateAsync($"MainNavigationPage/{nameof(LoginPage)}");
            }

            // These steps run after the first page has been navigated to, and each is awaited in
            // turn, in this order.
            await DbContext.Instance.Initialize();
            await WebAPIHelper.InsertAppUserRecords();
            await WebAPIHelper.InsertMattressReports();
            await InsertLogs();
            await CheckUpdate();
            await Settings.Instance.CheckMattressUpdateAsync();
            // Takes the last page on the navigation stack. For a tabbed page the selected tab's
            // view model is used; otherwise the page's own. A context that is not a
            // NavigationBindableBase becomes null and is skipped.
            var navBindingContext = MainPage.Navigation.NavigationStack.LastOrDefault();
            if (navBindingContext != null)
            {
                NavigationBindableBase model;

                if (navBindingContext is TabbedPage tabbedPage)
                {
                    model = tabbedPage.CurrentPage?.BindingContext as NavigationBindableBase;
                }
                else
                {
                    model = navBindingContext.BindingContext as NavigationBindableBase;
                }
                model?.OpenNotificationWhenLaunch();
            }
        }

        /// <summary>
        /// Error logs are deleted from the local store before uploading. Each one whose upload
        /// response carries a non-empty Message is collected and written back as a single combined
        /// error entry, so it can be sent again on a later launch. Exceptions from that write are
        /// swallowed.
        /// </summary>
        private async Task InsertLogs()
        {
            var logs = LogService.GetLogs(LogLevel.Error);
            LogService.DeleteLogs(LogLevel.Error);
            // If there are no logs, this returns after the delete, and nothing is uploaded or
            // written.
            if (logs == null || logs.Count() == 0) return;
            var localLog = new List<string>();
            foreach (var log in logs)
            {
                var response = await WebAPIHelper.InsertAppLog(Settings.Instance.UUID, log);
                if (!string.IsNullOrEmpty(response.Message))
                    localLog.Add(log);
            }
            try
            {
                if (localLog.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    localLog.ForEach(l => sb.AppendLine(l));
                    LogService.WriteLog(LogLevel.Error, sb.ToString());
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Runs only on Android. A non-empty Message on the response means the check failed, so
        /// nothing happens.
        /// </summary>
        public async Task CheckUpdate()
        {
            if (Device.RuntimePlatform != Device.Android)
                return;
            var response = await WebAPIHelper.CheckUpdate();
            if (!string.IsNullOrEmpty(response.Message))
                return;
            if (response.Response is FindESleepAppUpdateResp resp)
            {
                var currentBuild = VersionTracking.CurrentBuild;
                var versionCode = resp.update.version;
                // Both build numbers must parse as integers, or nothing happens. For example, a
                // current build of "17" and a server version of "18" starts a download named after
                // the package with an ".apk" suffix.
                if (int.TryParse(currentBuild, out int CurrentBuild)
                    && int.TryParse(versionCode, out int VersionCode)
                   )
                {
                    if (CurrentBuild < VersionCode)
                    {//包含更新
                        var downloadService = DependencyService.Get<IDownloadService1>();
                        // is_force is converted with Convert.ToBoolean, and the version name comes
                        // from the download URL.
                        downloadService.StartDownload(resp.update.url, AppInfo.PackageName + ".apk", VersionCode, GetVersionName(resp.update.url),resp.update.memo, Convert.ToBoolean(resp.update.is_force));
                    }
                }
            }
        }
        /// <summary>
        /// Cuts the URL at its last '-' if there is one, else at its last '.', then returns the
        /// first '_' token that starts with 'v', without the 'v'. For example,
        /// "app_v1.8-release.apk" gives "app_v1.8", then the tokens ["app","v1.8"], then "1.8". If
        /// no token starts with 'v', the last token is returned, so "app_1.8.apk" also gives "1.8".
        /// </summary>
        private string GetVersionName(string url)
        {
            int endindex;
            if (url.Contains('-'))
            {
                endindex = url.LastIndexOf('-');
            }
            else if (url.Contains('.'))
            {
                endindex = url.LastIndexOf('.');
            }
            else endindex = url.Length;
            var name = url.Substring(0, endindex);
            var versionStrs = name.Split('_');
            foreach (var str in versionStrs)
            {
                if (str.StartsWith("v"))
                {
                    return str.Substring(1, str.Length - 1);
                }
            }
            return versionStrs.LastOrDefault();
        }
        /// <summary>
        /// Registers popup navigation, then each page with its view model; the page type names are
        /// the segments used in navigation URIs such as DefaultMainPageUri.
        /// </summary>
        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterPopupNavigationService();

            containerRegistry.RegisterForNavigation<MainNavigationPage, MainNavigationPageViewModel>();
            containerRegistry.RegisterForNavigation<MainPrismTabbedPage, MainPrismTabbedPageViewModel>();
            containerRegistry.RegisterForNavigation<HistoryPage, HistoryPageViewModel>();
            containerRegistry.RegisterForNavigation<LoginPage, LoginPageViewModel>();
            containerRegistry.RegisterForNavigation<UserPage, UserPageViewModel>();
            containerRegistry.RegisterForNavigation<InterventionPage, InterventionPageViewModel>();
            containerRegistry.RegisterForNavigation<FAQPage, FAQPageViewModel>();
            containerRegistry.RegisterForNavigation<ServiceListPage, ServiceListPageViewModel>();
            containerRegistry.RegisterForNavigation<QuestionInfoPage, QuestionInfoPageViewModel>();
            containerRegistry.RegisterForNavigation<EditUserInfoPage, EditUserInfoPageViewModel>();
            containerRegistry.RegisterForNavigation<BindMobilePhonePage, BindMobilePhonePageViewModel>();
            containerRegistry.RegisterForNavigation<CouponPage, CouponPageViewModel>();
            containerRegistry.RegisterForNavigation<UpdateUserInfoPage, UpdateUserInfoPageViewModel>();
            containerRegistry.RegisterForNavigation<RegisterMobilePhonePage, RegisterMobilePhonePageViewModel>();
            containerRegistry.RegisterForNavigation<ChooseSleepTypePage, ChooseSleepTypePageViewModel>();
            containerRegistry.RegisterForNavigation<DeviceListPage, DeviceListPageViewModel>();
            containerRegistry.RegisterForNavigation<BindDevicePage, BindDevicePageViewModel>();
            containerRegistry.RegisterForNavigation<AutoSleepSettingsPage, AutoSleepSettingsPageViewModel>();
            containerRegistry.RegisterForNavigation<AnimationPage, AnimationPageViewModel>();
            containerRegistry.RegisterForNavigation<FeedbackPage, FeedbackPageViewModel>();
            containerRegistry.RegisterForNavigation<ManualSleepSettingsPage, ManualSleepSettingsPageViewModel>();
            containerRegistry.RegisterForNavigation<WebViewPage, WebViewPageViewModel>();
            containerRegistry.RegisterForNavigation<AboutPage, AboutPageViewModel>();
            containerRegistry.RegisterForNavigation<SimpleQAPage, SimpleQAPageViewModel>();
            containerRegistry.RegisterForNavigation<NotificationPopupPage, NotificationPopupPageViewModel>();
            containerRegistry.RegisterForNavigation<HybridWebViewPage, HybridWebViewPageViewModel>();
            containerRegistry.RegisterForNavigation<PlanPage, PlanPageViewModel>();
            containerRegistry.RegisterForNavigation<PlanDetailsPage, PlanDetailsPageViewModel>();
            containerRegistry.RegisterForNavigation<BindNewMobilePhonePage, BindNewMobilePhonePageViewModel>();
            containerRegistry.RegisterForNavigation<HomePage, HomePageViewModel>();
            containerRegistry.RegisterForNavigation<RefreshPage, RefreshPageViewModel>();
            containerRegistry.RegisterForNavigation<MonitorPage, MonitorPageViewModel>();
            containerRegistry.RegisterForNavigation<HelpSleepPage, HelpSleepPageViewModel>();
            containerRegistry.RegisterForNavigation<QRCoePage, QRCoePageViewModel>();
            containerRegistry.RegisterForNavigation<CustomerService,CustomerServiceViewModel>();
        }

        protected override void OnSleep()
        {
            base.OnSleep();
            // Stops SleepPeriodCircle updates while the app is in the background.
            SleepPeriodCircle.CanUpdate = false;
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Allows SleepPeriodCircle updates again when the app starts.
            SleepPeriodCircle.CanUpdate = true;
        }

        protected override void OnResume()
        {
            base.OnResume();
            SleepPeriodCircle.CanUpdate = true;
            // SleepControl is static and may be null if the intervention page has no control, so
            // the audio call is skipped in that case.
            InterventionPage.SleepControl?.ResumePlayAudio();
        }
    }
}
