/*
 * Registers the cashback API client, its base-address provider, the service, the manager and the
 * cache service with the DryIoc container.
 */
using Lanmerio.Common.Cashback.Cache;
using Lanmerio.Common.Networking;
using DryIoc;
using Refit;

namespace Lanmerio.Common.Cashback
{
    public static class CashbackDependencyRegistry
    {
        public static void Register(IRegistrator registrator)
        {
            //Api
            registrator.RegisterDelegate<ICashbackApi>(resolverContext =>
                    RestService.For<ICashbackApi>(new EnvironmentHttpClient(
                        baseUrlProvider: resolverContext.Resolve<CashbackBaseUrlProvider>(),
                        environmentManager:resolverContext.Resolve<IEnvironmentManager>(),
                        messageHandler:resolverContext.Resolve<CoreHttpMessageHandler>())),
                Reuse.Singleton);

            // Registered with default reuse; the delegate above resolves it only once, because the
            // API client that uses it is a singleton.
            registrator.Register<CashbackBaseUrlProvider>();

            //Services
            registrator.Register<ICahsbackService, CashbackService>(Reuse.Singleton);
            
            // Manager
            registrator.Register<ICashbackManager, CashbackManager>(Reuse.Singleton);
            registrator.Register<ICashbackCacheService, CashbackCacheService>(Reuse.Singleton);
        }
    }
}
