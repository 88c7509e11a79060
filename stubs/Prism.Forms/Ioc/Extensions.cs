// Stand-in for Prism (Prism.Core / Prism.Forms; not the package itself): the generic registration and
// resolution helpers, and the registration of pages for navigation.
using System;
using Prism.Mvvm;
using Prism.Navigation;

namespace Prism.Ioc
{
    public static class IContainerProviderExtensions
    {
        public static T Resolve<T>(this IContainerProvider provider)
        {
            return (T)provider.Resolve(typeof(T));
        }
    }

    public static class IContainerRegistryExtensions
    {
        public static IContainerRegistry RegisterInstance<TInterface>(this IContainerRegistry containerRegistry, TInterface instance)
        {
            return containerRegistry.RegisterInstance(typeof(TInterface), instance);
        }

        public static IContainerRegistry RegisterSingleton<TFrom, TTo>(this IContainerRegistry containerRegistry) where TTo : TFrom
        {
            return containerRegistry.RegisterSingleton(typeof(TFrom), typeof(TTo));
        }

        public static IContainerRegistry Register<TFrom, TTo>(this IContainerRegistry containerRegistry) where TTo : TFrom
        {
            return containerRegistry.Register(typeof(TFrom), typeof(TTo));
        }

        /// <summary>Registers a page under its type name (or <paramref name="name"/>); its view model is found by
        /// naming convention.</summary>
        public static IContainerRegistry RegisterForNavigation<TView>(this IContainerRegistry containerRegistry, string name = null)
        {
            return containerRegistry.RegisterForNavigation(typeof(TView), name);
        }

        /// <summary>Registers a page under its type name (or <paramref name="name"/>) with the view model that
        /// ViewModelLocator gives it.</summary>
        public static IContainerRegistry RegisterForNavigation<TView, TViewModel>(this IContainerRegistry containerRegistry, string name = null)
        {
            ViewModelLocationProvider.Register(typeof(TView).ToString(), typeof(TViewModel));
            return containerRegistry.RegisterForNavigation(typeof(TView), name);
        }

        public static IContainerRegistry RegisterForNavigation(this IContainerRegistry containerRegistry, Type viewType, string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                name = viewType.Name;
            PageNavigationRegistry.Register(name, viewType);
            return containerRegistry.Register(typeof(object), viewType, name);
        }
    }
}
