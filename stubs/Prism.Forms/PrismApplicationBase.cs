// Stand-in for Prism (Prism.Forms; not the package itself): the Xamarin.Forms Application that builds the
// container (platform initializer's registrations, then the app's RegisterTypes), wires view models to pages
// through it, gives the app its NavigationService and then calls OnInitialized. OnSleep/OnResume are passed
// to the pages shown (and their view models) that implement IApplicationLifecycleAware.
using System;
using System.Collections.Generic;
using Prism.AppModel;
using Prism.Common;
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace Prism
{
    public abstract class PrismApplicationBase : Application
    {
        IContainerExtension _containerExtension;
        readonly IPlatformInitializer _platformInitializer;

        public static new PrismApplicationBase Current => Application.Current as PrismApplicationBase;

        public IContainerProvider Container => _containerExtension;

        protected INavigationService NavigationService { get; set; }

        protected PrismApplicationBase() : this(null)
        {
        }

        protected PrismApplicationBase(IPlatformInitializer platformInitializer)
        {
            _platformInitializer = platformInitializer;
            InitializeInternal();
        }

        void InitializeInternal()
        {
            ConfigureViewModelLocator();
            Initialize();
            OnInitialized();
        }

        protected virtual void ConfigureViewModelLocator()
        {
            ViewModelLocationProvider.SetDefaultViewModelFactory((view, type) =>
            {
                var overrides = new Dictionary<Type, object>();
                if (view is Page page)
                {
                    overrides[typeof(INavigationService)] = CreateNavigationService(page);
                    overrides[typeof(IPageDialogService)] = new PageDialogService { Page = page };
                }
                return _containerExtension is PrismContainer container
                    ? container.Resolve(type, null, overrides)
                    : _containerExtension.Resolve(type);
            });
        }

        protected virtual void Initialize()
        {
            _containerExtension = CreateContainerExtension();
            RegisterRequiredTypes(_containerExtension);
            _platformInitializer?.RegisterTypes(_containerExtension);
            RegisterTypes(_containerExtension);
            NavigationService = CreateNavigationService(null);
        }

        INavigationService CreateNavigationService(Page page)
        {
            var navigationService = (INavigationService)_containerExtension.Resolve(typeof(INavigationService));
            if (navigationService is IPageAware pageAware)
                pageAware.Page = page;
            return navigationService;
        }

        protected abstract IContainerExtension CreateContainerExtension();

        /// <summary>
        /// Only the navigation and dialog services are registered here. Prism's own version also
        /// registers the event aggregator, the application store and its other required services,
        /// and registers the navigation service under a name.
        /// </summary>
        protected virtual void RegisterRequiredTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.Register(typeof(INavigationService), typeof(PageNavigationService));
            containerRegistry.Register(typeof(IPageDialogService), typeof(PageDialogService));
        }

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected abstract void OnInitialized();

        /// <summary>
        /// The resume and sleep calls go to every page of PageUtilities.GetShownChain. Prism's own
        /// version calls only the current page of the MainPage and its view model.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            foreach (var page in PageUtilities.GetShownChain(this))
                PageUtilities.InvokeViewAndViewModelAction<IApplicationLifecycleAware>(page, a => a.OnResume());
        }

        protected override void OnSleep()
        {
            base.OnSleep();
            foreach (var page in PageUtilities.GetShownChain(this))
                PageUtilities.InvokeViewAndViewModelAction<IApplicationLifecycleAware>(page, a => a.OnSleep());
        }
    }
}

namespace Prism.DryIoc
{
    /// <summary>The application base the app derives from (Prism.DryIoc.Forms); its container is the stand-in's own.</summary>
    public abstract class PrismApplication : PrismApplicationBase
    {
        protected PrismApplication(IPlatformInitializer initializer = null) : base(initializer)
        {
        }

        protected override IContainerExtension CreateContainerExtension()
        {
            return new PrismContainer();
        }
    }
}
