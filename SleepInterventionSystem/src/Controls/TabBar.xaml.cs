/*
 * Tells whether a tab item shows an Image or Text as content.
 */
using Xamarin.Forms;

using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem.Controls
{
    public enum TabItemContentType
    {
        Image,
        Text
    }
}
