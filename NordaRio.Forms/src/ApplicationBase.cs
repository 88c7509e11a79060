/*
 * Starts the Prism application: after Prism's own initialization it awaits setup of the shared
 * database context, and a virtual async step configures web access and publishes a screen service
 * as an application resource.
 */
using NordaRio.Core.Controllers;
using NordaRio.Core.DAL;
using Prism;
using Prism.DryIoc;
using System;
using System.Threading.Tasks;

namespace NordaRio.Forms
{
    public abstract class ApplicationBase : PrismApplication
    {
        public ApplicationBase(IPlatformInitializer initializer) : base(initializer)
        {
        }

        protected override async void Initialize()
        {
            base.Initialize();
            // Because this method is async void, its caller cannot await it or catch its
            // exceptions.
            await DbContext.Instance.InitializeAsync();
        }

        protected virtual async Task InitializeAsync()
        {
            WebController.Initialize("cloud-app");
            var screenService = Container.Resolve(typeof(SelreLix.Xamarin.Device.IScreenService)) as SelreLix.Xamarin.Device.IScreenService;
            screenService.DesignWidth = 1080;
            Resources.Add("SS", screenService);
        }
    }
}
