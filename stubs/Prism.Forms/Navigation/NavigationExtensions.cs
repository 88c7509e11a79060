// Stand-in for Prism (Prism.Forms; not the package itself): navigation helpers on INavigationService: the
// URI path of the pages shown, going back to the root of the navigation stack, selecting a tab.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Prism.Common;
using Xamarin.Forms;

namespace Prism.Navigation
{
    public static class INavigationServiceExtensions
    {
        /// <summary>The path from the application's main page to the service's page, e.g.
        /// "/MainNavigationPage/MainPrismTabbedPage?selectedTab=HomePage/HybridWebViewPage".</summary>
        public static string GetNavigationUriPath(this INavigationService navigationService)
        {
            var application = Application.Current;
            var pages = new List<Page>();
            var main = application?.MainPage;
            if (main != null)
            {
                AddPage(pages, main);
                foreach (var modal in main.Navigation.ModalStack)
                    AddPage(pages, modal);
            }

            var own = (navigationService as IPageAware)?.Page;
            var node = PageUtilities.GetNavigationNode(own);
            var index = node == null ? -1 : pages.IndexOf(node);
            if (index >= 0)
                pages = pages.Take(index + 1).ToList();

            var path = new StringBuilder();
            foreach (var page in pages)
            {
                path.Append('/').Append(PageNavigationRegistry.GetPageName(page.GetType()));
                if (page is TabbedPage tabbed && tabbed.CurrentPage != null)
                    path.Append('?').Append(PageNavigationService.SelectedTabKey).Append('=').Append(PageNavigationRegistry.GetPageName(tabbed.CurrentPage.GetType()));
            }
            return path.ToString();
        }

        static void AddPage(List<Page> pages, Page page)
        {
            pages.Add(page);
            if (page is NavigationPage navigationPage)
            {
                foreach (var child in navigationPage.Navigation.NavigationStack)
                    pages.Add(child);
            }
        }

        /// <summary>Pops every page above the root of the NavigationPage holding the service's page; the root
        /// gets OnNavigatedTo (mode Back) with <paramref name="parameters"/>, the removed pages Destroy.</summary>
        public static async Task<INavigationResult> GoBackToRootAsync(this INavigationService navigationService, INavigationParameters parameters = null)
        {
            try
            {
                var host = (navigationService as PageNavigationService)?.GetHostPage() ?? PageUtilities.GetCurrentPage(Application.Current);
                var navigationPage = host as NavigationPage ?? PageUtilities.GetNavigationNode(host)?.Parent as NavigationPage;
                if (navigationPage == null)
                    throw new NavigationException("The page is not in a NavigationPage.");

                var stack = navigationPage.Navigation.NavigationStack.ToList();
                var navigationParameters = NavigationParameters.Create(parameters, NavigationMode.Back);
                if (stack.Count > 1)
                {
                    PageUtilities.OnNavigatedFrom(stack.Last(), navigationParameters);
                    await navigationPage.PopToRootAsync(false);
                    PageUtilities.OnNavigatedTo(navigationPage.RootPage, navigationParameters);
                    foreach (var removed in stack.Skip(1).Reverse())
                        PageUtilities.DestroyPage(removed);
                }
                return new NavigationResult { Success = true };
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Prism navigation: " + ex.Message);
                return new NavigationResult { Success = false, Exception = ex };
            }
        }
    }
}

namespace Prism.Navigation.TabbedPages
{
    public static class TabbedPageNavigationExtensions
    {
        /// <summary>Selects the tab registered as <paramref name="name"/> (a page, or a NavigationPage showing it) in
        /// the TabbedPage that is or holds the service's page.</summary>
        public static Task<INavigationResult> SelectTabAsync(this INavigationService navigationService, string name, INavigationParameters parameters = null)
        {
            try
            {
                var host = (navigationService as PageNavigationService)?.GetHostPage() ?? PageUtilities.GetCurrentPage(Application.Current);
                var tabbed = host as TabbedPage ?? PageUtilities.GetNavigationNode(host) as TabbedPage
                    ?? (host as NavigationPage)?.CurrentPage as TabbedPage;
                if (tabbed == null)
                    throw new NavigationException("The page is not in a TabbedPage.");

                var tab = tabbed.Children.FirstOrDefault(c => IsPage(c, name) || (c is NavigationPage n && n.RootPage != null && IsPage(n.RootPage, name)));
                if (tab == null)
                    throw new NavigationException($"No tab '{name}' in {tabbed.GetType().Name}.");
                // In this stub the parameters argument is never used and no navigation hooks run
                // when the tab changes, unlike Prism, whose SelectTabAsync passes the parameters
                // to OnNavigatedTo on the tab it selects.
                tabbed.CurrentPage = tab;
                return Task.FromResult<INavigationResult>(new NavigationResult { Success = true });
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Prism navigation: " + ex.Message);
                return Task.FromResult<INavigationResult>(new NavigationResult { Success = false, Exception = ex });
            }
        }

        static bool IsPage(Page page, string name)
        {
            return PageNavigationRegistry.GetPageName(page.GetType()) == name;
        }
    }
}
