/*
 * Keeps one static DryIoc container, stored once by Setup, and hands it out as a resolver; reading
 * the resolver before Setup throws.
 */
using System;
using DryIoc;

namespace Lanmerio.Common.DependencyInjection
{
    public static class DI
    {
        private static IContainer _container;

        public static IResolver ResolverBecauseConstructorInjectionIsNotPossible
            => _container ?? throw new InvalidOperationException("Resolver is not initialized");

        /// <summary>
        /// A second call throws, so the first container stays in place.
        /// </summary>
        internal static void Setup(IContainer container)
        {
            if (_container != null)
            {
                throw new InvalidOperationException("Container is already initialized!");
            }

            _container = container;
        }
    }
}
