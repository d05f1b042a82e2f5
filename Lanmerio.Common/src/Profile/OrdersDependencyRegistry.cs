/*
 * Registers the order feature's dependencies in the DryIoc container. Two Refit clients for the
 * order and cancellation-reason endpoints are each built over an EnvironmentHttpClient, which
 * combines the ecom base URL provider, the environment manager and the core message handler.
 * Services are shared singletons, while view models and the pickup-point checker get the
 * container's default reuse. Register must run before any of these types is resolved.
 */
using System.Net.Http;
using Lanmerio.Common.Common.Location;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Networking;
using Lanmerio.Common.Profile.Orders;
using Lanmerio.Common.Profile.Orders.Services;
using DryIoc;
using Refit;

namespace Lanmerio.Common.Profile
{
    internal static class OrdersDependencyRegistry
    {
        public static void Register(IRegistrator registrator)
        {
            // The delegate runs on first resolve, and Reuse.Singleton keeps that one Refit client,
            // with its HttpClient, for the container's lifetime.
            registrator.RegisterDelegate<IOrdersApi>(resolverContext =>
                {
                    return RestService.For<IOrdersApi>(new EnvironmentHttpClient(
                        resolverContext.Resolve<EcomBaseUrlProvider>(),
                        resolverContext.Resolve<IEnvironmentManager>(),
                        resolverContext.Resolve<CoreHttpMessageHandler>()));
                },
                Reuse.Singleton);

            // This is built like the orders client, but as a separate singleton with its own
            // EnvironmentHttpClient instance.
            registrator.RegisterDelegate<IOrderCancellationReasonsApi>(resolverContext =>
                {
                    return RestService.For<IOrderCancellationReasonsApi>(new EnvironmentHttpClient(
                        resolverContext.Resolve<EcomBaseUrlProvider>(),
                        resolverContext.Resolve<IEnvironmentManager>(),
                        resolverContext.Resolve<CoreHttpMessageHandler>()));
                },
                Reuse.Singleton);

            registrator.Register<IOrderCancellationReasonsService, OrderCancellationReasonsService>(Reuse.Singleton);
            registrator.Register<IOrdersService, OrdersService>(Reuse.Singleton);
            registrator.Register<ILocationService, LocationService>(Reuse.Singleton);
            // With no Reuse argument these take the container's default reuse, so each resolve can
            // give a fresh view model rather than a shared one.
            registrator.Register<OrderItemProductItemViewModel>();
            registrator.Register<OrderItemViewModel>();
            registrator.Register<HomeOrderItemViewModel>();
            registrator.Register<OrderDetailProductItemViewModel>();
            registrator.Register<PickupPointOrdersChecker>();
        }
    }
}
