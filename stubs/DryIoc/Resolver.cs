// Stands in for DryIoc's Resolver extensions: the generic Resolve calls.
namespace DryIoc
{
    public static class Resolver
    {
        public static T Resolve<T>(this IResolver resolver, IfUnresolved ifUnresolved = IfUnresolved.Throw)
        {
            // A result of another type gives default here, where DryIoc's cast throws.
            return resolver.Resolve(typeof(T), ifUnresolved) is T service ? service : default;
        }

        public static T Resolve<T>(this IResolver resolver, object serviceKey, IfUnresolved ifUnresolved = IfUnresolved.Throw)
        {
            return resolver.Resolve(typeof(T), serviceKey, ifUnresolved) is T service ? service : default;
        }
    }
}
