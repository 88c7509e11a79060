/*
 * Drives the home page: it builds the navigation commands the page binds to, loads banners and the
 * user's plan list when the page becomes active, and opens a server-pushed activity on the first
 * navigation to the page. Plans and banners are fetched through WebAPIHelper and kept in
 * properties. The plan list is fetched again only when the stored UUID changes, and PlansGot tells
 * listeners when a fetch succeeds. Banner taps are routed by their type to a web page, an app page
 * or the intervention flow, which may update Settings.Instance.SleepType first.
 */
using Acr.UserDialogs;
using JalviLio.Commands;
using SelreLix.Core.Services;
using SelreLix.MindBody.Core;
using Newtonsoft.Json;
using Prism;
using Prism.Ioc;
using Prism.Navigation;
using Prism.Services;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Models;
using SleepInterventionSystem.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SleepInterventionSystem.ViewModels
{
    public class HomePageViewModel : ActiveAwareViewModelBase
    {
        private Acr.UserDialogs.IUserDialogs userDialogs;

        public HomePageViewModel(INavigationService navigationService, INotifyService notifyService, IUserDialogs _userDialogs) : base(navigationService)
        {
            Settings settings = Settings.Instance;
            // The first-launch flag is only cleared here; nothing else in the constructor reads
            // it.
            if (settings.IsFirstLaunchForVersion18)
            {
                settings.IsFirstLaunchForVersion18 = false;
            }
            Title = "首页";
            {
                // Opens the plan details page and passes the tapped item unchanged under the key
                // Plan, the same key the other plan commands use for their argument.
                HomePageCommand = new LockDelegateCommand<list>(async (para) =>
                {
                    await navigationService.NavigateAsync("PlanDetailsPage", new NavigationParameters()
                    {
                        { "Plan",para}
                    });
                });
                AutoSleepCommand = new Command(async (object para) =>
                {
                    // SleepType is set to Auto before navigating, so the intervention page already
                    // sees the automatic mode when it loads.
                    Settings.Instance.SleepType = SleepType.Auto;
                    await navigationService.NavigateAsync("InterventionPage", new NavigationParameters()
                    {
                        { "Plan",para}
                    });
                });
                SleepCommand = new Command(async (object para) =>
                {
                    await navigationService.NavigateAsync("HelpSleepPage", new NavigationParameters()
                    {
                        { "Plan",para}
                    });
                });

                FocusCommand = new Command(async (object para) =>
                {
                    await navigationService.NavigateAsync("RefreshPage", new NavigationParameters()
                    {
                        { "Plan",para}
                    });
                });
                BannerCommand = new LockDelegateCommand<NotificationPopupInfo>(async (para) =>
                {
                    // Banner handling runs on the main thread because it may show an alert and
                    // navigate; any exception from the switch is caught and discarded, so a
                    // failing banner does nothing.
                    await Device.InvokeOnMainThreadAsync(async () =>
                    {
                        // para.type is converted to NotificationPageType without checking that the
                        // value is defined; values that match neither WebUrl nor Page go to the
                        // default branch.
                        NotificationPageType type = (NotificationPageType)Enum.ToObject(typeof(NotificationPageType), para.type);
                        try
                        {
                            switch (type)
                            {
                                case NotificationPageType.WebUrl:
                                    await NavigationService.NavigateAsync("HybridWebViewPage", new NavigationParameters()
                                    {
                                        { "Title", para.title },
                                        { "Source", para.url }
                                    });
                                    break;
                                case NotificationPageType.Page:
                                    if (!string.IsNullOrEmpty(para.url))
                                    {
                                        // A url equal to a SleepType member name, such as "Auto"
                                        // or "None", starts the intervention flow; the match is
                                        // exact and case-sensitive because it uses Contains on the
                                        // array of names.
                                        if (Enum.GetNames(typeof(SleepType)).Contains(para.url))
                                        {
                                            // When a session is already running the user is asked
                                            // to end it; cancelling returns without changing the
                                            // sleep type or navigating.
                                            if (InterventionPage.SleepControl?.Status == ProcessStatus.IsStarted)
                                            {
                                                var o = await PrismApplicationBase.Current.Container.Resolve<IPageDialogService>().DisplayAlertAsync("提示", $"是否要结束{StringHelper.GetSleepTypeString()}", "确定", "取消");
                                                if (!o) return;
                                                await InterventionPage.SleepControl.Stop();
                                            }
                                            var type2 = (SleepType)Enum.Parse(typeof(SleepType), para.url);
                                            // A concrete type replaces the current one. "None"
                                            // keeps the current type, except that Refresh is
                                            // switched to Auto when a mattress device with an
                                            // endpoint is configured, and to Sleep otherwise.
                                            if (type2 != SleepType.None)
                                            {
                                                Settings.Instance.SleepType = (SleepType)Enum.Parse(typeof(SleepType), para.url);
                                            }
                                            else
                                            {
                                                if (Settings.Instance.SleepType == SleepType.Refresh)
                                                {
                                                    if (Settings.Instance.DeviceSettings.FirstOrDefault(d => d.DeviceType == DeviceType.Mattress && d.EndPoint != null) != null)
                                                    {
                                                        Settings.Instance.SleepType = SleepType.Auto;
                                                    }
                                                    else
                                                    {
                                                        Settings.Instance.SleepType = SleepType.Sleep;
                                                    }
                                                }
                                            }
                                            // If the tabbed page is already on the stack, the
                                            // intervention page is opened above it instead of
                                            // pushing another tabbed page.
                                            var path = NavigationService.GetNavigationUriPath();
                                            // Segments can keep their query strings, for example
                                            // "MainPrismTabbedPage?createTab=HomePage", which is
                                            // why the test uses Contains rather than equality.
                                            var pathSegments = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                                            if (pathSegments.Any(p => p.Contains(nameof(MainPrismTabbedPage))))
                                            {
                                                await NavigationService.NavigateAsync(nameof(InterventionPage));
                                                break;
                                            }
                                            else
                                            {
                                                // The tabbed page is built from its three createTab
                                                // parameters, in this order.
                                                await NavigationService.NavigateAsync($"{nameof(MainPrismTabbedPage)}?createTab={nameof(HomePage)}&createTab={nameof(HistoryPage)}&createTab={nameof(UserPage)}");
                                            }
                                        }
                                        else if (para.url.ToLower().Contains("page"))
                                        {
                                            // Any other url whose lower-cased text contains
                                            // "page", such as "PlanPage", is treated as a page
                                            // name; every other url is ignored.
                                            await NavigationService.NavigateAsync(para.url);
                                        }
                                    }
                                    break;
                                default:
                                    // Other banner types open the notification popup and pass both
                                    // the banner and its resolved type.
                                    var notificationPopupInfo = para;
                                    await NavigationService.NavigateAsync("NotificationPopupPage", new NavigationParameters()
                                    {
                                        { "Info", notificationPopupInfo },
                                        { "NotificationPageType", type }
                                    });
                                    break;
                            }
                        }
                        catch
                        {
                        }
                    });
                });
                PlanPageCommand = new Command(async () =>
                {
                    await navigationService.NavigateAsync(nameof(PlanPage));
                });
            }
            NotifyService = notifyService;
        }

        /// <summary>
        /// Runs only on a fresh navigation, not when returning from another page, and asks the
        /// server for an activity keyed by "esleep" plus the app version and the user UUID. Because
        /// it is async void, it catches every exception itself, since none could reach a caller.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            try
            {
                if (parameters != null)
                {
                    if (parameters.GetNavigationMode() == NavigationMode.New)
                    {
                        var ret = await WebAPIHelper.GetActivity("esleep" + VersionTracking.CurrentVersion, Settings.Instance.UUID);
                        var result = ret.Response as GetActivityResp;
                        if (result != null)
                        {
                            OpenNotificationInfo act = null;
                            try
                            {
                                // The activity's url field carries JSON for an
                                // OpenNotificationInfo; text that fails to parse leaves act null
                                // and the activity is skipped.
                                act = JsonConvert.DeserializeObject<OpenNotificationInfo>(result.url.ToString());
                            }
                            catch (Exception)
                            {
                            }
                            if (act != null)
                            {
                                ReceiveOpenNotificationInfo(act);
                            }
                        }
                    }

                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Raised after a plan fetch returns no error message, even when the response holds no plan
        /// list.
        /// </summary>
        public event ProcessStartedEventHandler PlansGot;

        public SelreLix.Core.Services.INotifyService NotifyService { get; }

        public bool haveMorePlan;
        /// <summary>
        /// True when more than two plans are loaded; for example, three plans give true and two
        /// give false.
        /// </summary>
        public bool HaveMorePlan
        {
            get => haveMorePlan;
            set => SetProperty(ref haveMorePlan, value);
        }
        public List<NotificationPopupInfo> bans;
        /// <summary>
        /// Null until the first activation with a UUID; then an empty list while loading, which the
        /// server's list replaces on success.
        /// </summary>
        public List<NotificationPopupInfo> Bans
        {
            get => bans;
            set => SetProperty(ref bans, value);
        }
        public ObservableCollection<list> _planPageItems;
        public ObservableCollection<list> PlanPageItems
        {
            get => _planPageItems;
            set => SetProperty(ref _planPageItems, value);
        }
        public ICommand HomePageCommand { get; set; }
        public ICommand SleepCommand { get; set; }
        public ICommand FocusCommand { get; set; }
        public ICommand AutoSleepCommand { get; set; }
        public ICommand BannerCommand { get; set; }
        public ICommand PlanPageCommand { get; set; }

        /// <summary>
        /// The UUID that the current PlanPageItems were loaded for. It is updated only after a
        /// fetch returns no error message, so a failed fetch is tried again on the next activation.
        /// </summary>
        private string uuidString = string.Empty;
        /// <summary>
        /// Called when the home tab becomes active. With no UUID the plan list is emptied;
        /// otherwise banners are loaded once, and plans are reloaded when missing or when the UUID
        /// has changed.
        /// </summary>
        protected override async void OnActived()
        {
            if (string.IsNullOrEmpty(Settings.Instance.UUID))
            {
                if (PlanPageItems != null)
                {
                    PlanPageItems.Clear();
                }
            }
            else
            {
                if (Bans == null)
                {
                    // Bans is assigned before the await, so an activation that arrives during the
                    // request sees it non-null and does not fetch again; after an error it stays
                    // empty and is not fetched again.
                    Bans = new List<NotificationPopupInfo>();
                    var a = await WebAPIHelper.GetAllBannerList();
                    if (!string.IsNullOrEmpty(a.Message))
                    {
                        NotifyService.Long(a.Message);
                    }
                    else
                    {
                        var b = a.Response as GetBannerResp;
                        if (b != null)
                        {
                            Bans = b.list;
                        }

                    }
                }
                if (PlanPageItems == null || uuidString != Settings.Instance.UUID)
                {
                    // A fresh collection is bound before fetching, so the page shows an empty list
                    // until items arrive.
                    PlanPageItems = new ObservableCollection<list>();
                    if (PlanPageItems.Count > 2)
                    {
                        HaveMorePlan = true;
                    }
                    else
                    {
                        HaveMorePlan = false;
                    }
                    var ret = await WebAPIHelper.GetAllPlanList(Settings.Instance.UUID, "1");
                    if (!string.IsNullOrEmpty(ret.Message))
                    {
                        NotifyService.Long(ret.Message);
                    }
                    else
                    {
                        uuidString = Settings.Instance.UUID;
                        // Items are appended one by one to the bound collection, so the view
                        // updates as each is added.
                        if (ret.Response is Data d)
                        {
                            foreach (var item in d.list)
                            {
                                PlanPageItems.Add(item);
                            }
                            HaveMorePlan = PlanPageItems.Count > 2;
                        }
                        PlansGot?.Invoke(this, new EventArgs());
                    }
                }
            }

        }
    }
}
