/*
 * Registers the product catalog services in DryIoc. The Refit client for IProductsApi is created
 * by a delegate over an EnvironmentHttpClient built from three resolved services. The repository
 * and manager are singletons, and the view models and helper types are registered without an
 * explicit reuse, so they follow the container's default.
 */
using Lanmerio.Common.Ecom.Products.Modifications;
using Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails;
using Lanmerio.Common.Networking;
using DryIoc;
using Refit;

namespace Lanmerio.Common.Ecom.Products
{
    /// <summary>
    /// Регистрация зависимостей каталога товаров.
    /// </summary>
    public class CatalogDependencyRegistry
    {
        /// <summary>
        /// Регистрация.
        /// </summary>
        public static void Register(IRegistrator registrator)
        {
            // Because the client is a singleton, it and the three services passed to
            // EnvironmentHttpClient are resolved once, on first request, and that client is shared
            // afterwards.
            registrator.RegisterDelegate(
               resolverContext => RestService.For<IProductsApi>(
                   new EnvironmentHttpClient(
                       resolverContext.Resolve<EcomBaseUrlProvider>(),
                       resolverContext.Resolve<IEnvironmentManager>(),
                       resolverContext.Resolve<CoreHttpMessageHandler>())),
               Reuse.Singleton);

            registrator.Register<IProductsRepository, ProductsRepository>(Reuse.Singleton);
            registrator.Register<ProductModificationItemViewModel>();
            registrator.Register<IProductsManager, ProductsManager>(Reuse.Singleton);
            registrator.Register<ProductInCart>();
            registrator.Register<ProductImages>();
            registrator.Register<ContentLoader>();
        }
    }
}
