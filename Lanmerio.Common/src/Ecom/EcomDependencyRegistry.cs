/*
 * Wires the e-commerce services into a DryIoc container. Each of four Refit API clients is built
 * over its own EnvironmentHttpClient, which is given the base URL provider, the environment
 * manager and the CoreHttpMessageHandler. The remaining registrations map interfaces to types,
 * most as singletons and a few transient. Nothing is built here: each delegate runs on first
 * resolve, so the providers and handler it pulls must be registered by the time a client is
 * requested.
 */
using System;
using System.Collections.Generic;
using Lanmerio.Common.Ecom.Address;
using Lanmerio.Common.Ecom.Address.Models;
using Lanmerio.Common.Ecom.AddressStoreSelection;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Ecom.Cart.Managers;
using Lanmerio.Common.Ecom.Cart.ViewModels;
using Lanmerio.Common.Ecom.Drive;
using Lanmerio.Common.Ecom.ProducModels.ViewModels;
using Lanmerio.Common.Networking;
using DryIoc;
using Refit;

namespace Lanmerio.Common.Ecom
{
	public static class EcomDependencyRegistry
	{
		public static void Register(IRegistrator registrator)
		{
			// Singleton reuse means the HTTP client and its Refit proxy are created once, on first
			// resolve, and then kept for the container's lifetime. The next three registrations
			// follow the same pattern for the other APIs.
			registrator.RegisterDelegate(resolverContext => RestService.For<IEcomApi>(new EnvironmentHttpClient(
				resolverContext.Resolve<EcomBaseUrlProvider>(),
				resolverContext.Resolve<IEnvironmentManager>(),
				resolverContext.Resolve<CoreHttpMessageHandler>())), Reuse.Singleton);

			registrator.RegisterDelegate(resolverContext => RestService.For<IStoreApi>(new EnvironmentHttpClient(
				resolverContext.Resolve<EcomBaseUrlProvider>(),
				resolverContext.Resolve<IEnvironmentManager>(),
				resolverContext.Resolve<CoreHttpMessageHandler>())), Reuse.Singleton);

			registrator.RegisterDelegate(resolverContext => RestService.For<ICarsApi>(new EnvironmentHttpClient(
				resolverContext.Resolve<EcomBaseUrlProvider>(),
				resolverContext.Resolve<IEnvironmentManager>(),
				resolverContext.Resolve<CoreHttpMessageHandler>())), Reuse.Singleton);

			registrator.RegisterDelegate(resolverContext => RestService.For<IAddressApi>(new EnvironmentHttpClient(
				resolverContext.Resolve<EcomBaseUrlProvider>(),
				resolverContext.Resolve<IEnvironmentManager>(),
				resolverContext.Resolve<CoreHttpMessageHandler>())), Reuse.Singleton);

			registrator.Register<ICategoryRepository, CategoryRepository>(Reuse.Singleton);
			// No reuse argument is given, so DryIoc's default transient reuse applies and each
			// resolve creates a new provider; the two checkout URL providers below behave the
			// same.
			registrator.Register<EcomBaseUrlProvider>();
			registrator.Register<CheckoutPaymentSuccessUrlProvider>();
			registrator.Register<CheckoutPaymentFailureUrlProvider>();

			registrator.Register<IEcomContext, EcomContext>(Reuse.Singleton);

			registrator.Register<IUserAddressService, UserAddressService>(Reuse.Singleton);
			registrator.Register<IStoreService, StoreService>(Reuse.Singleton);

			registrator.Register<ICarsRepository, CarsRepository>(Reuse.Singleton);
			registrator.Register<ICarsService, CarsService>(Reuse.Singleton);

			registrator.Register<IEcomSettings, EcomSettings>(Reuse.Singleton);
			registrator.Register<CheckProductUseCase>(Reuse.Singleton);
			registrator.Register<IEcomImageLinkProvider, EcomImageLinkProvider>();
			registrator.Register<HighlightCategoriesUseCase>(Reuse.Singleton);
			// These view models are transient, so every resolve yields a fresh instance rather
			// than a shared one.
			registrator.Register<ProductItemViewModel>();
			registrator.Register<CartItemViewModel>();
			// Registers a factory rather than a view model. Each call resolves the image link
			// provider and builds the key image link from the offer's ImageId before constructing
			// the replacement item, so callers supply only the offer and its recommendations.
			registrator.RegisterDelegate<Func<ProductOffer, IReadOnlyList<ProductItemViewModel>, ProductReplacementItemViewModel>>(r => (offer, recoms) =>
			{
				var keyImageUri = r.Resolve<IEcomImageLinkProvider>().BuildLink(offer.ImageId);
				return new ProductReplacementItemViewModel(offer, recoms, keyImageUri);
			});
			registrator.Register<IAddressContext, AddressContext>(Reuse.Singleton);
			registrator.Register<AddressChanger>(Reuse.Singleton);
			registrator.Register<AvailableDeliveryStoresFinder>(Reuse.Singleton);
			registrator.Register<ICategoryManager, CategoryManager>(Reuse.Singleton);
		}
	}
}
