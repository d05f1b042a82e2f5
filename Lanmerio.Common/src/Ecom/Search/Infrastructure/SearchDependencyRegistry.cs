/*
 * Registers the search components with DryIoc. The Refit ISearchAPI client is built over an
 * EnvironmentHttpClient, and it and the repositories, manager and service are singletons.
 */
using DryIoc;
using Refit;

namespace Lanmerio.Common.Ecom.Search.Infrastructure
{
  public static class SearchDependencyRegistry
  {
    public static void Register(IRegistrator registrator)
    {
      // With Reuse.Singleton this delegate builds the client once per container.
      registrator.RegisterDelegate(
        resolverContext =>
        {
          return RestService.For<ISearchAPI>(
            new Networking.EnvironmentHttpClient(
              resolverContext.Resolve<EcomBaseUrlProvider>(),
              resolverContext.Resolve<Networking.IEnvironmentManager>(),
              resolverContext.Resolve<Networking.CoreHttpMessageHandler>()));
        },
        Reuse.Singleton);

      registrator.Register<SearchQueryHistoryRepository>(Reuse.Singleton);
      registrator.Register<SearchProductsManager>(Reuse.Singleton);
      registrator.Register<SearchProductsRepository>(Reuse.Singleton);
      
      registrator.Register<SearchProductsService>(Reuse.Singleton);
      // Registered without a reuse, these two follow the container's default reuse.
      registrator.Register<SearchFormHistoryItemViewModel>();
      registrator.Register<SearchAutohintsService>();
    }
  }
}
