// Stands in for DryIoc's Registrator extensions: the generic Register, RegisterMany and
// RegisterDelegate calls.
using System;
using System.Collections.Generic;

namespace DryIoc
{
    public static class Registrator
    {
        public static void Register<TService, TImplementation>(this IRegistrator registrator, IReuse reuse = null, object serviceKey = null)
            where TImplementation : TService
        {
            registrator.Register(typeof(TService), typeof(TImplementation), reuse, serviceKey);
        }

        public static void Register<TServiceAndImplementation>(this IRegistrator registrator, IReuse reuse = null, object serviceKey = null)
        {
            registrator.Register(typeof(TServiceAndImplementation), typeof(TServiceAndImplementation), reuse, serviceKey);
        }

        public static void Register(this IRegistrator registrator, Type serviceAndImplementationType, IReuse reuse = null, object serviceKey = null)
        {
            registrator.Register(serviceAndImplementationType, serviceAndImplementationType, reuse, serviceKey);
        }

        /// <summary>
        /// Registers the type itself, its base classes and its interfaces (but not general-purpose
        /// System types such as object or IDisposable). Every service type goes through the one
        /// registration of the type, so a singleton is the same instance under all of them.
        /// </summary>
        public static void RegisterMany<TImplementation>(this IRegistrator registrator, IReuse reuse = null)
        {
            var implementationType = typeof(TImplementation);
            registrator.Register(implementationType, implementationType, reuse);

            foreach (var serviceType in GetServiceTypes(implementationType))
            {
                registrator.RegisterDelegate(serviceType, r => r.Resolve(implementationType), Reuse.Transient);
            }
        }

        public static void RegisterDelegate<TService>(this IRegistrator registrator, Func<IResolverContext, TService> factory, IReuse reuse = null, object serviceKey = null)
        {
            registrator.RegisterDelegate(typeof(TService), r => factory(r), reuse, serviceKey);
        }

        private static IEnumerable<Type> GetServiceTypes(Type implementationType)
        {
            for (var type = implementationType.BaseType; type != null && type != typeof(object); type = type.BaseType)
            {
                if (!IsGeneralPurpose(type))
                {
                    yield return type;
                }
            }

            foreach (var type in implementationType.GetInterfaces())
            {
                if (!IsGeneralPurpose(type))
                {
                    yield return type;
                }
            }
        }

        private static bool IsGeneralPurpose(Type type)
        {
            var ns = type.Namespace ?? "";
            return ns == "System" || ns.StartsWith("System.Collections", StringComparison.Ordinal);
        }
    }
}
