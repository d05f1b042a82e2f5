/*
 * Registers the payment processing services in a DryIoc container as singletons: the URL provider,
 * the user-cards service, and a Refit client for IUserCardsApi whose HTTP client takes its base
 * address from ProcessingBaseUrlProvider.
 */
using Lanmerio.Common.Networking;
using Lanmerio.Common.Profile.UserCards;
using DryIoc;
using Refit;

namespace Lanmerio.Common.Processing
{
    public static class ProcessingDependencyRegistry
    {
        public static void Register(IRegistrator registrator)
        {
            // The delegate runs when IUserCardsApi is resolved, so the provider registered below
            // is in place by then. Reuse.Singleton keeps a single Refit client and HTTP client.
            registrator.RegisterDelegate<IUserCardsApi>(resolverContext => RestService.For<IUserCardsApi>(
                new EnvironmentHttpClient(
                    resolverContext.Resolve<ProcessingBaseUrlProvider>(),
                    resolverContext.Resolve<IEnvironmentManager>(),
                    resolverContext.Resolve<CoreHttpMessageHandler>()
                )
            ), Reuse.Singleton);
            
            registrator.Register<ProcessingBaseUrlProvider>(Reuse.Singleton);
            registrator.Register<IUserCardsService, UserCardsService>(Reuse.Singleton);
        }
    }
}
