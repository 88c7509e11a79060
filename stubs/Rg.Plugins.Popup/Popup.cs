// Stand-in for the Rg.Plugins.Popup package (not the package itself): the platform entry points. The
// Android back button closes the top popup (unless the popup handles it) before the activity sees it.
using System;
using System.Linq;
using Rg.Plugins.Popup.Services;

namespace Rg.Plugins.Popup
{
    public static partial class Popup
    {
        /// <summary>Returns true when a popup was shown (and took the back press); otherwise runs the handler.</summary>
        public static bool SendBackPressed(Action backPressedHandler = null)
        {
            var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (popup != null)
            {
                if (!popup.SendBackButtonPressed())
                    PopupNavigation.Instance.RemovePageAsync(popup);
                return true;
            }
            backPressedHandler?.Invoke();
            return false;
        }
    }
}
