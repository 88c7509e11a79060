// Stand-in for Prism (Prism.Core / Prism.Forms / Prism.DryIoc.Forms; not the package itself): the container
// interfaces the app and its platform initializer use.
using System;

namespace Prism.Ioc
{
    public interface IContainerProvider
    {
        object Resolve(Type type);
        object Resolve(Type type, string name);
    }

    public interface IContainerRegistry
    {
        IContainerRegistry RegisterInstance(Type type, object instance);
        IContainerRegistry RegisterSingleton(Type from, Type to);
        IContainerRegistry Register(Type from, Type to);
        IContainerRegistry Register(Type from, Type to, string name);
        bool IsRegistered(Type type);
    }

    public interface IContainerExtension : IContainerProvider, IContainerRegistry
    {
    }

    /// <summary>Thrown when a type cannot be resolved: nothing registered for an interface, or no constructor
    /// whose arguments all resolve.</summary>
    public class ContainerResolutionException : Exception
    {
        public ContainerResolutionException(Type serviceType, string message, Exception innerException = null)
            : base($"Cannot resolve {serviceType?.FullName}: {message}", innerException)
        {
            ServiceType = serviceType;
        }

        public Type ServiceType { get; }
    }
}
