/*
 * Registers the cart feature's services in a DryIoc container. The cart and the cashback notifier
 * are registered as singletons and the other services use default reuse. The checkout API client
 * is created by Refit over an environment-aware HTTP client.
 */
using Lanmerio.Common.Common;
using Lanmerio.Common.Networking;
using DryIoc;
using Refit;

namespace Lanmerio.Common.Ecom.Cart
{
    public class CartDependencyRegistry
    {
        public static void Register(IRegistrator registrator)
        {
            registrator.Register<Ecom.Cart.Cart>(Reuse.Singleton);
            registrator.Register<CashbackLimitNotifier>(Reuse.Singleton);
            registrator.Register<IApplicationStateObserver, CashbackLimitNotifier>();
            registrator.Register<RemoteCartService>();
            registrator.Register<CheckoutService>();
            registrator.Register<Managers.ManualQtyHandler>();
            registrator.Register<PaymentUrlHelper>();

            // This delegate builds the Refit client once and then reuses it. The environment
            // manager and message handler come from the same container.
            registrator.RegisterDelegate<ICheckoutApi>(r => RestService.For<ICheckoutApi>(
                    new EnvironmentHttpClient(
                        new EcomBaseUrlProvider(),
                        r.Resolve<IEnvironmentManager>(),
                        r.Resolve<CoreHttpMessageHandler>())),
                Reuse.Singleton);
        }
    }
}
