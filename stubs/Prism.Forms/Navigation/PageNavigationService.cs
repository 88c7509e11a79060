// Stand-in for Prism (Prism.Forms; not the package itself): navigation of Xamarin.Forms pages by URI.
// "A/B?x=1" pushes A then B on the NavigationPage that holds the service's page (or modally when there is
// none); "/A/B" (or any navigation of the application's own service before a main page exists) makes A the
// application's MainPage; a NavigationPage in the path takes the next page as its root; "createTab=X" in a
// TabbedPage's query adds page X as a tab. Each new page gets its view model, and the navigation hooks are
// called: OnNavigatedFrom on the page left, OnNavigatedTo on each new page (and a TabbedPage's selected
// tab), Destroy on the pages removed; a page popped by the device's back button gets the same hooks as
// GoBackAsync. Failures are returned in the result, not thrown.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Common;
using Prism.Ioc;
using Prism.Mvvm;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Prism.Navigation
{
    public class PageNavigationService : INavigationService, IPageAware
    {
        internal const string CreateTabKey = "createTab";
        internal const string SelectedTabKey = "selectedTab";

        protected IContainerProvider Container { get; }

        public Page Page { get; set; }

        public PageNavigationService(IContainerProvider container)
        {
            Container = container;
        }

        protected static Application Application => Xamarin.Forms.Application.Current;

        public Task<INavigationResult> GoBackAsync()
        {
            return GoBackAsync(null);
        }

        public virtual async Task<INavigationResult> GoBackAsync(INavigationParameters parameters)
        {
            try
            {
                var navigationParameters = NavigationParameters.Create(parameters, NavigationMode.Back);
                var hostPage = GetHostPage();
                var navigationPage = hostPage as NavigationPage ?? PageUtilities.GetNavigationNode(hostPage)?.Parent as NavigationPage;
                if (navigationPage != null && navigationPage.Navigation.NavigationStack.Count > 1)
                {
                    var leaving = navigationPage.CurrentPage;
                    PageUtilities.OnNavigatedFrom(leaving, navigationParameters);
                    _popping++;
                    try { await navigationPage.PopAsync(false); }
                    finally { _popping--; }
                    PageUtilities.OnNavigatedTo(navigationPage.CurrentPage, navigationParameters);
                    PageUtilities.DestroyPage(leaving);
                    return Success();
                }

                var modal = Application?.MainPage?.Navigation.ModalStack.LastOrDefault();
                if (modal != null)
                {
                    PageUtilities.OnNavigatedFrom(modal, navigationParameters);
                    await Application.MainPage.Navigation.PopModalAsync(false);
                    PageUtilities.OnNavigatedTo(PageUtilities.GetTopPage(Application), navigationParameters);
                    PageUtilities.DestroyPage(modal);
                    return Success();
                }
                return Failure(new NavigationException("There is no page to go back to."));
            }
            catch (Exception ex)
            {
                return Failure(ex);
            }
        }

        public Task<INavigationResult> NavigateAsync(string name)
        {
            return NavigateAsync(name, null);
        }

        public virtual async Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(name))
                    throw new NavigationException("No page name was given.");
                var segments = UriParsingHelper.GetUriSegments(name);
                if (segments.Count == 0)
                    throw new NavigationException($"'{name}' names no page.");

                var absolute = UriParsingHelper.IsAbsolute(name) || (Page == null && Application?.MainPage == null);

                // Where the first page goes, and which page is left.
                NavigationPage targetNavigationPage = null;
                Page leaving;
                if (absolute)
                {
                    leaving = Application?.MainPage == null ? null : PageUtilities.GetCurrentPage(Application);
                }
                else
                {
                    var host = GetHostPage();
                    targetNavigationPage = host as NavigationPage ?? PageUtilities.GetNavigationNode(host)?.Parent as NavigationPage;
                    leaving = GetLeavingPage(host, targetNavigationPage);
                }

                var created = new List<(Page Page, INavigationParameters Parameters)>();
                Page previous = null;
                Page oldMainPage = null;
                foreach (var segment in segments)
                {
                    var query = UriParsingHelper.GetSegmentQuery(segment);
                    var segmentParameters = NavigationParameters.Create(parameters, NavigationMode.New, query);
                    var page = CreatePage(UriParsingHelper.GetSegmentName(segment));
                    if (page is TabbedPage tabbedPage)
                        CreateTabs(tabbedPage, query);

                    if (absolute && previous == null)
                    {
                        oldMainPage = Application.MainPage;
                        Application.MainPage = page;
                    }
                    else if (previous is NavigationPage previousNavigationPage)
                    {
                        await previousNavigationPage.PushAsync(page, false);
                        targetNavigationPage = previousNavigationPage;
                    }
                    else if (await PushPopupAsync(page))
                    {
                    }
                    else if (targetNavigationPage != null && !(page is NavigationPage))
                    {
                        await targetNavigationPage.PushAsync(page, false);
                    }
                    else
                    {
                        await Application.MainPage.Navigation.PushModalAsync(page, false);
                        targetNavigationPage = null;
                    }
                    created.Add((page, segmentParameters));
                    previous = page;
                }

                var leavingParameters = NavigationParameters.Create(parameters, NavigationMode.New);
                PageUtilities.OnNavigatedFrom(leaving, leavingParameters);
                if (oldMainPage != null)
                    DestroyPageTree(oldMainPage);

                foreach (var (page, segmentParameters) in created)
                {
                    PageUtilities.InvokeViewAndViewModelAction<INavigatedAware>(page, a => a.OnNavigatedTo(segmentParameters));
                    if (page is TabbedPage tabbedPage && tabbedPage.CurrentPage != null)
                        PageUtilities.OnNavigatedTo(tabbedPage.CurrentPage, segmentParameters);
                }
                foreach (var (page, _) in created)
                {
                    if (page is TabbedPage tabbedPage)
                        PageUtilities.AttachActiveAware(tabbedPage);
                }
                return Success();
            }
            catch (Exception ex)
            {
                return Failure(ex);
            }
        }

        /// <summary>The page this service navigates from: its own page, or (for the application's service, or a
        /// popup's) the page shown under the popups.</summary>
        protected internal virtual Page GetHostPage()
        {
            if (Page == null || Page is PopupPage)
                return PageUtilities.GetCurrentPage(Application);
            return Page;
        }

        Page GetLeavingPage(Page host, NavigationPage targetNavigationPage)
        {
            if (Page is PopupPage popup && PopupNavigation.Instance.PopupStack.Contains(popup))
                return popup;
            var top = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (top != null)
                return top;
            return targetNavigationPage?.CurrentPage ?? PageUtilities.GetNavigationNode(host);
        }

        /// <summary>Shows a popup page; the popup plugin's service does (RegisterPopupNavigationService), this one pushes it as a page.</summary>
        protected virtual Task<bool> PushPopupAsync(Page page)
        {
            return Task.FromResult(false);
        }

        /// <summary>Builds the page registered under <paramref name="name"/>; a page whose XAML does not ask for
        /// its view model gets it here.</summary>
        protected virtual Page CreatePage(string name)
        {
            var pageType = PageNavigationRegistry.GetPageType(name);
            if (pageType == null)
                throw new NavigationException($"No page is registered for navigation under the name '{name}'.");
            var page = Container.Resolve(typeof(object), name) as Page;
            if (page == null)
                throw new NavigationException($"'{name}' is not a Xamarin.Forms page.");
            if (ViewModelLocator.GetAutowireViewModel(page) == null)
                ViewModelLocator.SetAutowireViewModel(page, true);
            if (page is NavigationPage navigationPage)
                navigationPage.Popped += OnSystemGoBack;
            return page;
        }

        static int _popping;

        /// <summary>A page popped by the device's back button, not by this service: the same hooks as GoBackAsync.</summary>
        static void OnSystemGoBack(object sender, NavigationEventArgs e)
        {
            if (_popping > 0)
                return;
            var parameters = NavigationParameters.Create(null, NavigationMode.Back);
            PageUtilities.OnNavigatedFrom(e.Page, parameters);
            PageUtilities.OnNavigatedTo(((NavigationPage)sender).CurrentPage, parameters);
            PageUtilities.DestroyPage(e.Page);
        }

        void CreateTabs(TabbedPage tabbedPage, List<KeyValuePair<string, string>> query)
        {
            foreach (var pair in query.Where(q => q.Key == CreateTabKey))
                tabbedPage.Children.Add(CreatePage(pair.Value));
        }

        static void DestroyPageTree(Page mainPage)
        {
            foreach (var modal in mainPage.Navigation.ModalStack.Reverse().ToList())
                PageUtilities.DestroyPage(modal);
            PageUtilities.DestroyPage(mainPage);
        }

        protected static INavigationResult Success()
        {
            return new NavigationResult { Success = true };
        }

        protected static INavigationResult Failure(Exception exception)
        {
            Console.Error.WriteLine("Prism navigation: " + (exception is NavigationException ? exception.Message : exception.ToString()));
            return new NavigationResult { Success = false, Exception = exception };
        }
    }
}
