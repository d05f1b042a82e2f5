// Stands in for DryIoc's Container: registrations by service type and key, constructor injection,
// singleton and transient reuse, and the wrappers DryIoc makes by itself: Func<T>, Func<args…, T>
// (the arguments go to T's constructor parameters of their types), IEnumerable<T> and T[].
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace DryIoc
{
    /// <summary>
    /// A second registration with the same key is appended here without a check, whereas DryIoc by
    /// default refuses a duplicate service key when registering.
    /// </summary>
    public class Container : IContainer
    {
        private static readonly object[] NoArguments = new object[0];
        private static readonly Type[] NoArgumentTypes = new Type[0];

        // Registrations being created on this thread, to report a dependency cycle.
        [ThreadStatic]
        private static List<Registration> _creating;

        private readonly object _lock = new object();
        private readonly Dictionary<Type, List<Registration>> _registrations = new Dictionary<Type, List<Registration>>();
        private readonly Dictionary<Type, Delegate> _funcs = new Dictionary<Type, Delegate>();

        public void Register(Type serviceType, Type implementationType, IReuse reuse = null, object serviceKey = null)
        {
            if (implementationType.IsAbstract || implementationType.IsInterface || implementationType.ContainsGenericParameters)
            {
                throw new ContainerException($"Unable to register {implementationType}: it is not a concrete type.");
            }

            if (!serviceType.IsAssignableFrom(implementationType))
            {
                throw new ContainerException($"Unable to register {implementationType}: it is not assignable to {serviceType}.");
            }

            Add(serviceType, new Registration(implementationType, null, reuse, serviceKey));
        }

        public void RegisterDelegate(Type serviceType, Func<IResolverContext, object> factory, IReuse reuse = null, object serviceKey = null)
        {
            Add(serviceType, new Registration(null, factory, reuse, serviceKey));
        }

        public object Resolve(Type serviceType, IfUnresolved ifUnresolved = IfUnresolved.Throw)
        {
            return Resolve(serviceType, null, ifUnresolved);
        }

        /// <summary>
        /// The last registration of the service type with the key wins. Without a registration, a
        /// Func or collection type is made from the registrations of its item type.
        /// </summary>
        public object Resolve(Type serviceType, object serviceKey, IfUnresolved ifUnresolved = IfUnresolved.Throw)
        {
            var registration = Find(serviceType, serviceKey);
            if (registration != null)
            {
                return GetOrCreate(registration, NoArguments, NoArgumentTypes);
            }

            if (serviceKey == null)
            {
                if (IsFunc(serviceType))
                {
                    return GetFunc(serviceType);
                }

                var itemType = GetItemType(serviceType);
                if (itemType != null)
                {
                    return ResolveAll(itemType);
                }
            }

            if (ifUnresolved == IfUnresolved.ReturnDefault)
            {
                return null;
            }

            var keyText = serviceKey == null ? "" : $" with key \"{serviceKey}\"";
            throw new ContainerException($"Unable to resolve {serviceType}{keyText}: it is not registered.");
        }

        private void Add(Type serviceType, Registration registration)
        {
            lock (_lock)
            {
                if (!_registrations.TryGetValue(serviceType, out var list))
                {
                    list = new List<Registration>();
                    _registrations.Add(serviceType, list);
                }

                list.Add(registration);
            }
        }

        private Registration Find(Type serviceType, object serviceKey)
        {
            lock (_lock)
            {
                if (!_registrations.TryGetValue(serviceType, out var list))
                {
                    return null;
                }

                // When several keyless registrations exist, the last one is taken, whereas DryIoc
                // by default throws because it expects a single default registration.
                return list.LastOrDefault(r => Equals(r.ServiceKey, serviceKey));
            }
        }

        private bool CanResolve(Type serviceType)
        {
            if (Find(serviceType, null) != null || GetItemType(serviceType) != null)
            {
                return true;
            }

            return IsFunc(serviceType) && CanResolve(serviceType.GetGenericArguments().Last());
        }

        private object GetOrCreate(Registration registration, object[] arguments, Type[] argumentTypes)
        {
            // Any reuse other than Reuse.Singleton builds a new instance on every call, so a
            // scoped reuse acts as transient here, whereas DryIoc keeps one instance per open
            // scope.
            if (registration.Reuse != Reuse.Singleton)
            {
                return Create(registration, arguments, argumentTypes);
            }

            lock (registration)
            {
                if (!registration.HasInstance)
                {
                    registration.Instance = Create(registration, arguments, argumentTypes);
                    registration.HasInstance = true;
                }

                return registration.Instance;
            }
        }

        private object Create(Registration registration, object[] arguments, Type[] argumentTypes)
        {
            var creating = _creating ??= new List<Registration>();
            if (creating.Contains(registration))
            {
                var path = string.Join(" -> ", creating.Select(r => r.ToString()));
                throw new ContainerException($"Recursive dependency: {path} -> {registration}.");
            }

            creating.Add(registration);
            try
            {
                return registration.Factory != null
                    ? registration.Factory(this)
                    : Construct(registration.ImplementationType, arguments, argumentTypes);
            }
            finally
            {
                creating.RemoveAt(creating.Count - 1);
            }
        }

        /// <summary>
        /// Uses the public constructor with the most parameters that can all be had: from the given
        /// arguments (matched by type, each used once), from the container, or from their default
        /// values.
        /// </summary>
        private object Construct(Type type, object[] arguments, Type[] argumentTypes)
        {
            ParameterInfo missing = null;
            // Choosing among several public constructors by resolvability is what DryIoc does only
            // under a constructor-selection rule; by default it throws for a type with more than
            // one public constructor.
            foreach (var constructor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
            {
                var parameters = constructor.GetParameters();
                var values = new object[parameters.Length];
                var fromContainer = new bool[parameters.Length];
                var used = new bool[arguments.Length];
                var usable = true;

                for (var i = 0; i < parameters.Length && usable; i++)
                {
                    var parameter = parameters[i];
                    var argument = FindArgument(parameter.ParameterType, argumentTypes, used);
                    if (argument >= 0)
                    {
                        used[argument] = true;
                        values[i] = arguments[argument];
                    }
                    else if (CanResolve(parameter.ParameterType))
                    {
                        fromContainer[i] = true;
                    }
                    else if (parameter.HasDefaultValue)
                    {
                        values[i] = parameter.DefaultValue;
                    }
                    else
                    {
                        missing ??= parameter;
                        usable = false;
                    }
                }

                if (!usable)
                {
                    continue;
                }

                for (var i = 0; i < parameters.Length; i++)
                {
                    if (fromContainer[i])
                    {
                        values[i] = Resolve(parameters[i].ParameterType);
                    }
                }

                try
                {
                    return constructor.Invoke(values);
                }
                catch (TargetInvocationException e) when (e.InnerException != null)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    throw;
                }
            }

            var reason = missing == null
                ? "it has no public constructor"
                : $"no public constructor has all its parameters resolvable ({missing.ParameterType} {missing.Name} is not registered)";
            throw new ContainerException($"Unable to construct {type}: {reason}.");
        }

        private static int FindArgument(Type parameterType, Type[] argumentTypes, bool[] used)
        {
            for (var a = 0; a < argumentTypes.Length; a++)
            {
                if (!used[a] && parameterType.IsAssignableFrom(argumentTypes[a]))
                {
                    return a;
                }
            }

            return -1;
        }

        private Array ResolveAll(Type itemType)
        {
            List<Registration> registrations;
            lock (_lock)
            {
                registrations = _registrations.TryGetValue(itemType, out var list) ? list.ToList() : new List<Registration>();
            }

            var items = Array.CreateInstance(itemType, registrations.Count);
            for (var i = 0; i < registrations.Count; i++)
            {
                items.SetValue(GetOrCreate(registrations[i], NoArguments, NoArgumentTypes), i);
            }

            return items;
        }

        /// <summary>
        /// Makes (once per Func type) a delegate that resolves the result type when called, passing
        /// its arguments on to the result's constructor.
        /// </summary>
        private Delegate GetFunc(Type funcType)
        {
            lock (_lock)
            {
                if (_funcs.TryGetValue(funcType, out var func))
                {
                    return func;
                }

                var typeArguments = funcType.GetGenericArguments();
                var resultType = typeArguments.Last();
                var argumentTypes = typeArguments.Take(typeArguments.Length - 1).ToArray();
                var parameters = argumentTypes.Select(Expression.Parameter).ToArray();
                var call = Expression.Call(
                    Expression.Constant(this),
                    typeof(Container).GetMethod(nameof(ResolveWithArguments), BindingFlags.Instance | BindingFlags.NonPublic),
                    Expression.Constant(resultType, typeof(Type)),
                    Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object)))),
                    Expression.Constant(argumentTypes));
                func = Expression.Lambda(funcType, Expression.Convert(call, resultType), parameters).Compile();
                _funcs.Add(funcType, func);
                return func;
            }
        }

        private object ResolveWithArguments(Type resultType, object[] arguments, Type[] argumentTypes)
        {
            if (arguments.Length == 0)
            {
                return Resolve(resultType);
            }

            var registration = Find(resultType, null)
                ?? throw new ContainerException($"Unable to resolve {resultType} with arguments: it is not registered.");
            return GetOrCreate(registration, arguments, argumentTypes);
        }

        private static bool IsFunc(Type type)
        {
            return type.IsGenericType && type.Namespace == "System" && type.Name.StartsWith("Func`", StringComparison.Ordinal);
        }

        private static Type GetItemType(Type type)
        {
            if (type.IsArray)
            {
                return type.GetElementType();
            }

            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>)
                ? type.GetGenericArguments()[0]
                : null;
        }

        private sealed class Registration
        {
            public Registration(Type implementationType, Func<IResolverContext, object> factory, IReuse reuse, object serviceKey)
            {
                ImplementationType = implementationType;
                Factory = factory;
                Reuse = reuse ?? DryIoc.Reuse.Transient;
                ServiceKey = serviceKey;
            }

            public Type ImplementationType { get; }

            public Func<IResolverContext, object> Factory { get; }

            public IReuse Reuse { get; }

            public object ServiceKey { get; }

            public object Instance { get; set; }

            public bool HasInstance { get; set; }

            public override string ToString() => ImplementationType?.ToString() ?? "delegate";
        }
    }
}
