/*
 * Prism platform initializer that maps the screen-service interface to the Android ScreenService;
 * overrides must call base to keep that mapping.
 */
using SelreLix.Xamarin.Device;
using SelreLix.Droid.Device;

using Prism;
using Prism.Ioc;

namespace NordaRio.Android
{
    public class AndroidInitializerBase : IPlatformInitializer
    {
        public virtual void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.Register<IScreenService, ScreenService>();
        }
    }
}
