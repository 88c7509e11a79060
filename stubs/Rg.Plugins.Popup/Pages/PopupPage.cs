// Stand-in for the Rg.Plugins.Popup package (not the package itself): a popup page is a Xamarin.Forms
// ContentPage shown above the app's pages by PopupNavigation; on this build nothing is drawn, showing and
// closing it are written as one line to standard output.
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Contracts;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public static readonly BindableProperty CloseWhenBackgroundIsClickedProperty =
            BindableProperty.Create(nameof(CloseWhenBackgroundIsClicked), typeof(bool), typeof(PopupPage), true);

        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(IPopupAnimation), typeof(PopupPage), new ScaleAnimation());

        public bool CloseWhenBackgroundIsClicked
        {
            get => (bool)GetValue(CloseWhenBackgroundIsClickedProperty);
            set => SetValue(CloseWhenBackgroundIsClickedProperty, value);
        }

        public IPopupAnimation Animation
        {
            get => (IPopupAnimation)GetValue(AnimationProperty);
            set => SetValue(AnimationProperty, value);
        }

        /// <summary>The back button closes the popup (Popup.SendBackPressed) unless an override returns true; the
        /// page's base behaviour (popping a modal page of the application) does not apply to a popup.</summary>
        protected override bool OnBackButtonPressed()
        {
            return false;
        }
    }
}
