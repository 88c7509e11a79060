// Stand-in for Prism (Prism.Forms; not the package itself): walking the application's pages and calling the
// navigation hooks (INavigatedAware, IDestructible, IActiveAware, IApplicationLifecycleAware) on a page and
// on its view model (BindingContext).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Prism.Navigation;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Prism.Common
{
    public static class PageUtilities
    {
        public static void InvokeViewAndViewModelAction<T>(object view, Action<T> action) where T : class
        {
            if (view is T viewAsT)
                action(viewAsT);
            if (view is BindableObject bindable && bindable.BindingContext is T viewModelAsT && !ReferenceEquals(bindable.BindingContext, view))
                action(viewModelAsT);
        }

        /// <summary>OnNavigatedTo on the page and its view model; for a NavigationPage or TabbedPage also on the page it shows.</summary>
        public static void OnNavigatedTo(Page page, INavigationParameters parameters)
        {
            if (page == null)
                return;
            InvokeViewAndViewModelAction<INavigatedAware>(page, a => a.OnNavigatedTo(parameters));
            var shown = GetShownChild(page);
            if (shown != null)
                OnNavigatedTo(shown, parameters);
        }

        public static void OnNavigatedFrom(Page page, INavigationParameters parameters)
        {
            if (page == null)
                return;
            InvokeViewAndViewModelAction<INavigatedAware>(page, a => a.OnNavigatedFrom(parameters));
            var shown = GetShownChild(page);
            if (shown != null)
                OnNavigatedFrom(shown, parameters);
        }

        /// <summary>Destroy on the page and its view model, and on the pages it holds (tabs, navigation stack).</summary>
        public static void DestroyPage(Page page)
        {
            if (page == null)
                return;
            if (page is TabbedPage tabbed)
            {
                foreach (var child in tabbed.Children.ToList())
                    DestroyPage(child);
            }
            else if (page is NavigationPage navigationPage)
            {
                foreach (var child in navigationPage.Navigation.NavigationStack.Reverse().ToList())
                    DestroyPage(child);
            }
            InvokeViewAndViewModelAction<IDestructible>(page, d => d.Destroy());
        }

        static Page GetShownChild(Page page)
        {
            switch (page)
            {
                case NavigationPage navigationPage: return navigationPage.CurrentPage;
                case TabbedPage tabbed: return tabbed.CurrentPage;
                default: return null;
            }
        }

        /// <summary>The page the user sees at the bottom of the popups: the top modal page or the main page,
        /// followed down through navigation pages and selected tabs.</summary>
        public static Page GetCurrentPage(Application application)
        {
            var page = GetTopPage(application);
            while (page != null && GetShownChild(page) is Page shown)
                page = shown;
            return page;
        }

        /// <summary>The top modal page, else the main page.</summary>
        public static Page GetTopPage(Application application)
        {
            var main = application?.MainPage;
            if (main == null)
                return null;
            return main.Navigation.ModalStack.LastOrDefault() ?? main;
        }

        /// <summary>The page that stands in a navigation stack for <paramref name="page"/>: the page itself, or the
        /// TabbedPage holding it as a tab.</summary>
        public static Page GetNavigationNode(Page page)
        {
            while (page?.Parent is TabbedPage tabbed)
                page = tabbed;
            return page;
        }

        /// <summary>The chain of pages shown, from the top page down (e.g. NavigationPage, TabbedPage, tab).</summary>
        public static List<Page> GetShownChain(Application application)
        {
            var chain = new List<Page>();
            var page = GetTopPage(application);
            while (page != null)
            {
                chain.Add(page);
                page = GetShownChild(page);
            }
            var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (popup != null)
                chain.Add(popup);
            return chain;
        }

        static readonly ConditionalWeakTable<TabbedPage, object> _activeAwareTabbedPages = new ConditionalWeakTable<TabbedPage, object>();

        /// <summary>Keeps IsActive true on the selected tab (page and view model) and false on the others.</summary>
        public static void AttachActiveAware(TabbedPage tabbed)
        {
            if (_activeAwareTabbedPages.TryGetValue(tabbed, out _))
                return;
            _activeAwareTabbedPages.Add(tabbed, null);
            tabbed.CurrentPageChanged += (s, e) => UpdateActive(tabbed);
            UpdateActive(tabbed);
        }

        static void UpdateActive(TabbedPage tabbed)
        {
            var current = tabbed.CurrentPage;
            foreach (var child in tabbed.Children.Where(c => c != current).ToList())
                SetIsActive(child, false);
            if (current != null)
                SetIsActive(current, true);
        }

        static void SetIsActive(Page page, bool isActive)
        {
            InvokeViewAndViewModelAction<IActiveAware>(page, a => a.IsActive = isActive);
            if (page is NavigationPage navigationPage && navigationPage.CurrentPage != null)
                SetIsActive(navigationPage.CurrentPage, isActive);
        }
    }
}
