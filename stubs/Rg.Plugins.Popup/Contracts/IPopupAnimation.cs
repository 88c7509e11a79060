// Stand-in for the Rg.Plugins.Popup package (not the package itself): the animation a popup page carries.
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupAnimation
    {
        void Preparing(View content, PopupPage page);
        void Appearing(View content, PopupPage page);
        void Disposing(View content, PopupPage page);
    }
}
