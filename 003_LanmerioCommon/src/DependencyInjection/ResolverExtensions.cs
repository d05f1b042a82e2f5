using DryIoc;

namespace Lanmerio.Common.DependencyInjection
{
    /// <summary>
    /// Typed resolution for code that imports this namespace rather than DryIoc's.
    /// </summary>
    public static class ResolverExtensions
    {
        public static T Resolve<T>(this IResolver resolver) => (T)resolver.Resolve(typeof(T), IfUnresolved.Throw);
    }
}
