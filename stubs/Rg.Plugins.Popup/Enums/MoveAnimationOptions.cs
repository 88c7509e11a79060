// Stand-in for the Rg.Plugins.Popup package (not the package itself): where a popup moves in from / out to.
namespace Rg.Plugins.Popup.Enums
{
    public enum MoveAnimationOptions
    {
        Center,
        Left,
        Right,
        Top,
        Bottom
    }
}
