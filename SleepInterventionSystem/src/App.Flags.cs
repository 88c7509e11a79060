/*
 * Adds two process-wide static flags to the Prism application class, which any code can read or
 * set.
 */
using Plugin.Settings;
using Prism;
using Prism.Ioc;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem
{
    public partial class App : Prism.DryIoc.PrismApplication
    {
        public static bool CanPressBackButton { set; get; } = true;

        /// <summary>
        /// Starts false and keeps any assigned value; nothing here resets it.
        /// </summary>
        public static bool ExportData { set; get; } = false;
    }
}
