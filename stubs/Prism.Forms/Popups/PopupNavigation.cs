// Stand-in for Prism.Plugin.Popups (not the package itself): navigation that shows PopupPages through
// Rg.Plugins.Popup's PopupNavigation instead of pushing them, goes back from a popup by closing it, and
// clears the popups. A popup closed outside Prism (the back button) gets the same hooks.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Common;
using Prism.Ioc;
using Prism.Navigation;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Prism.Plugin.Popups
{
    public static class PopupRegistrationExtensions
    {
        public static IContainerRegistry RegisterPopupNavigationService(this IContainerRegistry containerRegistry)
        {
            return containerRegistry.Register(typeof(INavigationService), typeof(PopupPageNavigationService));
        }
    }

    public class PopupPageNavigationService : PageNavigationService
    {
        static readonly HashSet<PopupPage> _closing = new HashSet<PopupPage>();

        static PopupPageNavigationService()
        {
            PopupNavigation.Instance.Popped += (s, e) =>
            {
                lock (_closing)
                {
                    if (_closing.Remove(e.Page))
                        return;
                }
                // Closed by the back button (Popup.SendBackPressed): hooks as for going back.
                var parameters = NavigationParameters.Create(null, NavigationMode.Back);
                PageUtilities.OnNavigatedFrom(e.Page, parameters);
                PageUtilities.OnNavigatedTo(CurrentPageOrPopup(), parameters);
                PageUtilities.DestroyPage(e.Page);
            };
        }

        public PopupPageNavigationService(IContainerProvider container) : base(container)
        {
        }

        static Page CurrentPageOrPopup()
        {
            return (Page)PopupNavigation.Instance.PopupStack.LastOrDefault() ?? PageUtilities.GetCurrentPage(Xamarin.Forms.Application.Current);
        }

        protected override async Task<bool> PushPopupAsync(Page page)
        {
            if (!(page is PopupPage popup))
                return false;
            await PopupNavigation.Instance.PushAsync(popup, false);
            return true;
        }

        public override async Task<INavigationResult> GoBackAsync(INavigationParameters parameters)
        {
            if (Page is PopupPage popup && PopupNavigation.Instance.PopupStack.Contains(popup))
            {
                try
                {
                    await ClosePopupsAsync(new[] { popup }, parameters);
                    return Success();
                }
                catch (System.Exception ex)
                {
                    return Failure(ex);
                }
            }
            return await base.GoBackAsync(parameters);
        }

        /// <summary>Closes the popups (top first): OnNavigatedFrom and Destroy on each, then OnNavigatedTo (mode Back)
        /// on what is shown below them.</summary>
        internal static async Task ClosePopupsAsync(IEnumerable<PopupPage> popups, INavigationParameters parameters)
        {
            var navigationParameters = NavigationParameters.Create(parameters, NavigationMode.Back);
            var closed = new List<PopupPage>();
            foreach (var popup in popups.Reverse())
            {
                PageUtilities.OnNavigatedFrom(popup, navigationParameters);
                lock (_closing)
                    _closing.Add(popup);
                await PopupNavigation.Instance.RemovePageAsync(popup, false);
                closed.Add(popup);
            }
            PageUtilities.OnNavigatedTo(CurrentPageOrPopup(), navigationParameters);
            foreach (var popup in closed)
                PageUtilities.DestroyPage(popup);
        }
    }
}

namespace Prism.Navigation
{
    public static class PopupExtensions
    {
        /// <summary>Closes every popup shown.</summary>
        public static async Task<INavigationResult> ClearPopupStackAsync(this INavigationService navigationService, INavigationParameters parameters = null, bool animated = true)
        {
            try
            {
                var popups = PopupNavigation.Instance.PopupStack;
                // In this stub the animated argument is never used, so the popups always close
                // without animation; Prism.Plugin.Popups passes it on when it closes the popups.
                if (popups.Count > 0)
                    await Prism.Plugin.Popups.PopupPageNavigationService.ClosePopupsAsync(popups, parameters);
                return new NavigationResult { Success = true };
            }
            catch (System.Exception ex)
            {
                System.Console.Error.WriteLine("Prism navigation: " + ex.Message);
                return new NavigationResult { Success = false, Exception = ex };
            }
        }
    }
}
