/*
 * Navigates with Prism and then trims the navigation stack of the application's main page,
 * dropping either the previous page or every page below the new one.
 */
using System.Threading.Tasks;
using Prism.Navigation;
using Prism;

namespace SleepInterventionSystem.Helpers
{
    public static class INavigationServiceExtension
    {
        public static async Task<INavigationResult> NavigateAsync(this INavigationService navigationService, string pageName, bool removeOldPage)
        {
            var result = await navigationService.NavigateAsync(pageName);
            if (removeOldPage)
            {
                var navigation = PrismApplicationBase.Current.MainPage.Navigation;
                // The page just below the top is the one navigated from; with fewer than two pages
                // nothing is removed.
                if (navigation.NavigationStack.Count >= 2)
                    navigation.RemovePage(navigation.NavigationStack[navigation.NavigationStack.Count - 2]);
            }
            return result;
        }

        public static async Task<INavigationResult> NavigateAndPopupAllAsync(this INavigationService navigationService, string pageName)
        {
            var result = await navigationService.NavigateAsync(pageName);
            var navigation = PrismApplicationBase.Current.MainPage.Navigation;
            // Removes pages from the bottom: a stack A, B, C loses A and then B, leaving C.
            while (navigation.NavigationStack.Count > 1)
            {
                navigation.RemovePage(navigation.NavigationStack[0]);
            }
            return result;
        }
    }
}
