// Stand-in for Prism.DryIoc.Forms (not the package itself): a small container with registrations by type
// (and by name), instances, singletons and transients, and constructor injection: the constructor with the
// most parameters that all resolve is used. Overrides give a page its own INavigationService and
// IPageDialogService while its view model is built.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Prism.Ioc
{
    public class PrismContainer : IContainerExtension
    {
        class Registration
        {
            public Type ImplementationType;
            public object Instance;
            public bool IsSingleton;
        }

        readonly Dictionary<(Type, string), Registration> _registrations = new Dictionary<(Type, string), Registration>();
        readonly object _lock = new object();

        public PrismContainer()
        {
            RegisterInstance(typeof(IContainerProvider), this);
            RegisterInstance(typeof(IContainerRegistry), this);
            RegisterInstance(typeof(IContainerExtension), this);
        }

        public IContainerRegistry RegisterInstance(Type type, object instance)
        {
            Set(type, null, new Registration { Instance = instance, IsSingleton = true, ImplementationType = instance?.GetType() ?? type });
            return this;
        }

        public IContainerRegistry RegisterSingleton(Type from, Type to)
        {
            Set(from, null, new Registration { ImplementationType = to, IsSingleton = true });
            return this;
        }

        public IContainerRegistry Register(Type from, Type to)
        {
            Set(from, null, new Registration { ImplementationType = to });
            return this;
        }

        public IContainerRegistry Register(Type from, Type to, string name)
        {
            Set(from, name, new Registration { ImplementationType = to });
            return this;
        }

        public bool IsRegistered(Type type)
        {
            lock (_lock)
                return _registrations.ContainsKey((type, null));
        }

        void Set(Type type, string name, Registration registration)
        {
            lock (_lock)
                _registrations[(type, name)] = registration;
        }

        public object Resolve(Type type)
        {
            return Resolve(type, null, null);
        }

        public object Resolve(Type type, string name)
        {
            return Resolve(type, name, null);
        }

        /// <summary>Resolves <paramref name="type"/>; a type found in <paramref name="overrides"/> (here and in every
        /// constructor argument below it) is given that instance.</summary>
        public object Resolve(Type type, string name, IDictionary<Type, object> overrides)
        {
            if (name == null && overrides != null && overrides.TryGetValue(type, out var overridden))
                return overridden;

            Registration registration;
            lock (_lock)
                _registrations.TryGetValue((type, name), out registration);

            if (registration != null)
            {
                if (registration.Instance != null)
                    return registration.Instance;
                if (registration.IsSingleton)
                {
                    lock (registration)
                    {
                        if (registration.Instance == null)
                            registration.Instance = Construct(registration.ImplementationType, overrides);
                        return registration.Instance;
                    }
                }
                return Construct(registration.ImplementationType, overrides);
            }

            if (name != null)
                throw new ContainerResolutionException(type, $"nothing is registered under the name '{name}'");
            if (!CanConstructUnregistered(type))
                throw new ContainerResolutionException(type, "it is not registered");
            return Construct(type, overrides);
        }

        static bool CanConstructUnregistered(Type type)
        {
            return type.IsClass && !type.IsAbstract && !type.IsPrimitive && type != typeof(string)
                && !type.ContainsGenericParameters && !typeof(Delegate).IsAssignableFrom(type);
        }

        bool CanResolve(Type type, IDictionary<Type, object> overrides, int depth)
        {
            if (overrides != null && overrides.ContainsKey(type))
                return true;
            lock (_lock)
            {
                if (_registrations.ContainsKey((type, null)))
                    return true;
            }
            // An unregistered type counts as unresolvable once the depth passes 8. For example,
            // with A0(A1), A1(A2) … A9(A10), the check for A10 runs at depth 9 and fails, so A0's
            // constructor is passed over. DryIoc resolves such chains.
            if (!CanConstructUnregistered(type) || depth > 8)
                return false;
            return FindConstructor(type, overrides, depth + 1) != null;
        }

        ConstructorInfo FindConstructor(Type type, IDictionary<Type, object> overrides, int depth)
        {
            foreach (var ctor in type.GetConstructors(BindingFlags.Public | BindingFlags.Instance).OrderByDescending(c => c.GetParameters().Length))
            {
                if (ctor.GetParameters().All(p => p.HasDefaultValue || CanResolve(p.ParameterType, overrides, depth)))
                    return ctor;
            }
            return null;
        }

        object Construct(Type type, IDictionary<Type, object> overrides)
        {
            var ctor = FindConstructor(type, overrides, 0);
            if (ctor == null)
                throw new ContainerResolutionException(type, "no public constructor whose arguments all resolve");
            var arguments = ctor.GetParameters()
                .Select(p => p.HasDefaultValue && !CanResolve(p.ParameterType, overrides, 0) ? p.DefaultValue : Resolve(p.ParameterType, null, overrides))
                .ToArray();
            try
            {
                return ctor.Invoke(arguments);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }
    }
}
