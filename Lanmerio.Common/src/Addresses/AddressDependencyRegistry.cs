/*
 * Registers address lookup services with the DryIoc container. The suggestions API is a Refit
 * client built once and shared. It is built from an environment-aware HTTP client whose base URL
 * comes from AddressesBaseUrlProvider. Its requests pass through a "Token" auth handler that wraps
 * the core message handler. The repository and the two use cases use the container's default
 * reuse. Location, region lookup and the app-state observer are singletons, so one instance is
 * shared by every resolver.
 */
using Lanmerio.Common.Ecom.AddressStoreSelection.Logic;
using DryIoc;
using Lanmerio.Common.Networking;
using Refit;

namespace Lanmerio.Common.Addresses
{
    internal static class AddressDependencyRegistry
    {
        public static void Register(IRegistrator registrator)
        {
            // The delegate runs on first resolve. It resolves IEnvironmentManager and
            // CoreHttpMessageHandler from the container, and Reuse.Singleton keeps the resulting
            // client for every later request.
            registrator.RegisterDelegate<IAddressSuggestionsApi>(resolverContext =>
                RestService.For<IAddressSuggestionsApi>(
                    new EnvironmentHttpClient(
                        new AddressesBaseUrlProvider(),
                        resolverContext.Resolve<IEnvironmentManager>(),
                        new HttpMessageAuthSchemaHandler("Token", resolverContext.Resolve<CoreHttpMessageHandler>()))),
                reuse: Reuse.Singleton);
            
            registrator.Register<AddressRepository>();
            registrator.Register<GeolocateAddressUseCase>();
            registrator.Register<SuggestAddressesUseCase>();
            registrator.Register<ILocationProvider, LocationProvider>(reuse: Reuse.Singleton);
            // Registers the observer under the shared IApplicationStateObserver interface.
            // Resuming then triggers its sync for authorized users.
            registrator.Register<Common.IApplicationStateObserver, AddressApplicationStateObserver>(reuse: Reuse.Singleton);
            registrator.Register<RegionLocator>(reuse: Reuse.Singleton);
        }
    }

    /// <summary>
    /// Supplies per-environment base URLs for the suggestions client created above.
    /// </summary>
    class AddressesBaseUrlProvider : IEnvironmentBaseUrlProvider
    {
        public string BaseUrlForEnvironment(Environment env)
        {
            // Production and Dev each have their own URL. DevOps, Test and Stage_1 through
            // Stage_15 all share one URL. Any other Environment value throws
            // NotSupportedException, so a new enum member must be added here before that
            // environment can resolve the API.
            return env switch
            {
                Environment.Production => "https://mobile.shop.example/dadata",
                Environment.DevOps     => "https://test-mobile.delivery.shop.example/dadata",
                Environment.Test       => "https://test-mobile.delivery.shop.example/dadata",
                Environment.Dev        => "https://dev.delivery.shop.example/dadata",
                Environment.Stage_1    => "https://test-mobile.delivery.shop.example/dadata",
                Environment.Stage_2    => "https://test-mobile.delivery.shop.example/dadata",
                Environment.Stage_3    => "https://test-mobile.delivery.shop.example/dadata",
                Environment.Stage_4    => "https://test-mobile.delivery.shop.example/dadata",
                Environment.Stage_5    => "https://test-mobile.delivery.shop.example/dadata",
                Environment.Stage_6    => "https://test-mobile.delivery.shop.example/dadata",
                Environment.Stage_7    => "https://test-mobile.delivery.shop.example/dadata",
                Environment.Stage_8    => "https://test-mobile.delivery.shop.example/dadata",
                Environment.Stage_9    => "https://test-mobile.delivery.shop.example/dadata",
                Environment.Stage_10   => "https://test-mobile.delivery.shop.example/dadata",
                Environment.Stage_11   => "https://test-mobile.delivery.shop.example/dadata",
                Environment.Stage_12   => "https://test-mobile.delivery.shop.example/dadata",
                Environment.Stage_13   => "https://test-mobile.delivery.shop.example/dadata",
                Environment.Stage_14   => "https://test-mobile.delivery.shop.example/dadata",
                Environment.Stage_15   => "https://test-mobile.delivery.shop.example/dadata",
                _                      => throw new System.NotSupportedException()
            };
        }
    }
}
