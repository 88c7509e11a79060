// Stand-in for the Rg.Plugins.Popup package (not the package itself): the scale animation's settings as the
// XAML gives them; nothing is drawn on this build, so the popup's content is left at its final scale and the
// page, which may be declared hidden until then, is shown as it appears.
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Animations
{
    public class ScaleAnimation : IPopupAnimation
    {
        public MoveAnimationOptions PositionIn { get; set; } = MoveAnimationOptions.Center;
        public MoveAnimationOptions PositionOut { get; set; } = MoveAnimationOptions.Center;
        public double ScaleIn { get; set; } = 0.8;
        public double ScaleOut { get; set; } = 0.8;
        public uint DurationIn { get; set; } = 200;
        public uint DurationOut { get; set; } = 200;
        public Easing EasingIn { get; set; } = Easing.SinOut;
        public Easing EasingOut { get; set; } = Easing.SinIn;
        public bool HasBackgroundAnimation { get; set; } = true;

        public void Preparing(View content, PopupPage page)
        {
            if (content != null)
                content.Scale = 1;
        }

        public void Appearing(View content, PopupPage page)
        {
            page.IsVisible = true;
        }

        public void Disposing(View content, PopupPage page)
        {
        }
    }
}
