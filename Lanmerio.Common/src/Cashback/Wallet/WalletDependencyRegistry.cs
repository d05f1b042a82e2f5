/*
 * Registers the wallet API client, service and manager as singletons in the DryIoc container.
 */
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Networking;
using DryIoc;
using Refit;

namespace Lanmerio.Common.Cashback.Wallet
{
    public static class WalletDependencyRegistry
    {
        public static void Register(IRegistrator registrator)
        {
            // The wallet client is built with the AdminTool base-address provider, not the
            // cashback one, so wallet requests go to whatever host that provider returns.
            registrator.RegisterDelegate<IWalletApi>(resolverContext =>
                    RestService.For<IWalletApi>(new EnvironmentHttpClient(
                        baseUrlProvider: resolverContext.Resolve<AdminToolBaseUrlProvider>(),
                        environmentManager:resolverContext.Resolve<IEnvironmentManager>(),
                        messageHandler:resolverContext.Resolve<CoreHttpMessageHandler>())),
                Reuse.Singleton);
            
            registrator.Register<IWalletService, WalletService>(Reuse.Singleton);
            
            registrator.Register<IWalletManager, WalletManager>(Reuse.Singleton);
        }
    }
}
