/*
 * Builds the app's DryIoc container in this order: networking singletons, core services, Refit API
 * clients, each feature's registry, and finally the platform's own registrations. The container is
 * then handed to DI.Setup. Most services are singletons. Those registered without a reuse are
 * transient and are built anew on every resolve. API clients are made lazily by delegates, so a
 * client's base URL provider and handler are resolved only when it is first needed. Dependencies
 * between the sections can therefore be registered in any order, as long as all of them are in
 * before the first resolve.
 */
using System;
using System.Net;
using System.Net.Http;
using Lanmerio.Common.Addresses;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Analytics.MelleliaSdk;
using Lanmerio.Common.Analytics.YandexAppMetrica;
using Lanmerio.Common.Analytics.YandexAppMetrica.DataStores;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Cache;
using Lanmerio.Common.Cashback;
using Lanmerio.Common.Cashback.Wallet;
using Lanmerio.Common.Common;
using Lanmerio.Common.DependencyInjection;
using Lanmerio.Common.DeveloperMenu;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Profile.Stores;
using Lanmerio.Common.Profile.Stores.Repositories;
using Lanmerio.Common.Profile.Stores.Services;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Ecom.PriceChecker;
using Lanmerio.Common.Ecom.Products;
using Lanmerio.Common.Ecom.Search.Infrastructure;
using Lanmerio.Common.Ecom.ViewModels;
using Lanmerio.Common.Feedback;
using Lanmerio.Common.InfoPages;
using Lanmerio.Common.Logs;
using Lanmerio.Common.UniversalLinks;
using Lanmerio.Common.SupportChat;
using Lanmerio.Common.LoyaltyProgram.ViewModels.Triggers;
using Lanmerio.Common.LoyaltyProgram;
using Lanmerio.Common.Analytics.Loymax;
using Lanmerio.Common.LoyaltyProgram.Managers;
using Lanmerio.Common.LoyaltyProgram.Services;
using Lanmerio.Common.LoyaltyProgram.Services.Infrastructure;
using Lanmerio.Common.LoyaltyProgram.Services.TransactionDetails;
using Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase.TransactionDetails.Repository;
using Lanmerio.Common.LoyaltyProgram.ViewModels.PointsExpiration.DataProviders;
using Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.Points;
using Lanmerio.Common.LoyaltyProgram.ViewModels.NewLoyaltyCard;
using Lanmerio.Common.Maintenance;
using Lanmerio.Common.Vpn;
using Lanmerio.Common.Navigation;
using Lanmerio.Common.Networking;
using Lanmerio.Common.NewYearGame;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.Authorization.AuthPush;
using Lanmerio.Common.PersonalCabinet.Authorization.Managers;
using Lanmerio.Common.PersonalCabinet.Interactors;
using Lanmerio.Common.PersonalCabinet.Errors;
using Lanmerio.Common.Processing;
using Lanmerio.Common.Profile;
using Lanmerio.Common.Profile.GiftCards.Infrastructure;
using Lanmerio.Common.Recommendations;
using Lanmerio.Common.Recommendations.API;
using Lanmerio.Common.Reviews;
using DryIoc;
using Refit;

namespace Lanmerio.Common
{
    /// <summary>
    /// The composition root. Registrations made later replace earlier ones for Resolve, so the
    /// platform's own registrations, made last, win.
    /// </summary>
    public static class Setup
    {
        /// <summary>
        /// May be called once per process, because DI.Setup accepts only one container.
        /// </summary>
        public static IContainer DIContainer(Action<IRegistrator> platformRegistrations)
        {
            var container = new Container();

            RegisterNetworking(container);
            RegisterServices(container);
            RegisterApis(container);

            // The feature registries run after the shared services, so a type one of them
            // registers again is the later registration.
            ViewModelRegistry.Register(container);
            EcomDependencyRegistry.Register(container);
            CartDependencyRegistry.Register(container);
            CatalogDependencyRegistry.Register(container);
            SearchDependencyRegistry.Register(container);
            OrdersDependencyRegistry.Register(container);
            CashbackDependencyRegistry.Register(container);
            WalletDependencyRegistry.Register(container);
            ProcessingDependencyRegistry.Register(container);
            AddressDependencyRegistry.Register(container);
            NewYearGameDependencyRegistry.Register(container);
            DevMenuDependencyRegistry.Register(container);

            // Runs after every shared registration, so the platform can add types the shared code
            // only consumes, such as IMelleliaPlatformSdk, and replace shared ones.
            platformRegistrations(container);

            // DI.Setup comes after the platform's registrations, so whatever reads the container
            // through DI sees the complete set.
            DI.Setup(container);
            return container;
        }

        /// <summary>
        /// Everything here is one instance for the process, shared by every request path.
        /// </summary>
        private static void RegisterNetworking(IRegistrator registrator)
        {
            // This manager is also handed to every EnvironmentHttpClient in RegisterApi, so all
            // clients follow one environment switch.
            registrator.Register<IEnvironmentManager, EnvironmentManager>(Reuse.Singleton);
            registrator.Register<IPolicyProvider, PolicyProvider>(Reuse.Singleton);
            registrator.Register<IRequestExecutor, RequestExecutor>(Reuse.Singleton);
            registrator.Register<IHeaderInjector, HeaderInjector>(Reuse.Singleton);
            // One handler under every client; it hands each request to the platform's handler.
            registrator.Register<CoreHttpMessageHandler>(Reuse.Singleton);
            // What the platform's handler takes: the pins, and one cookie jar for the process.
            registrator.Register<ICertificatePinner, CertificatePinner>(Reuse.Singleton);
            registrator.RegisterDelegate(_ => new CookieContainer(), Reuse.Singleton);
        }

        /// <summary>
        /// RegisterMany exposes a class under all of its interfaces, wherever they are declared.
        /// </summary>
        private static void RegisterServices(IRegistrator registrator)
        {
            // Session-wide services are singletons. PinInteractor, AuthorizationCacheInteractor
            // and DefaultPersonalCabinetErrorHandler have no reuse, so each consumer gets a fresh
            // one.
            registrator.Register<IUserContext, UserContext>(Reuse.Singleton);
            registrator.Register<ITokenService, TokenService>(Reuse.Singleton);
            registrator.Register<IPersonalCabinetService, PersonalCabinetService>(Reuse.Singleton);
            // Registered by its class only, so consumers must ask for ProfileInteractor itself.
            registrator.Register<ProfileInteractor>(Reuse.Singleton);
            registrator.Register<DefaultPersonalCabinetErrorHandler>();
            registrator.Register<ILogoutService, LogoutService>(Reuse.Singleton);
            registrator.Register<AuthPushListener>(Reuse.Singleton);
            registrator.Register<PinRetryFreezeManager>(Reuse.Singleton);
            registrator.Register<PinInteractor>();
            registrator.Register<AuthorizationCacheInteractor>();

            // IAdminContext also supplies the partner key to ProductPostApiService and to the
            // interceptors built in RegisterApis. AdminToolBaseUrlProvider is resolved there by
            // its class to address the admin-tool clients.
            registrator.Register<IAdminContext, AdminContext>(Reuse.Singleton);
            registrator.Register<IAdminToolService, AdminToolService>(Reuse.Singleton);
            // RegisterMany registers one factory under every interface, so with Reuse.Singleton
            // all of those interfaces resolve to the same instance.
            registrator.RegisterMany<AdminToolAuthorizer>(Reuse.Singleton);
            registrator.RegisterMany<PromotionRepository>(Reuse.Singleton);
            registrator.Register<AdminToolBaseUrlProvider>(Reuse.Singleton);
            // Also one of the application state observers.
            registrator.RegisterMany<MaintenanceManager>(Reuse.Singleton);
            registrator.Register<IVpnChecker, VpnChecker>(Reuse.Singleton);

            registrator.Register<ILogService, LogService>(Reuse.Singleton);
            registrator.Register<IExcelService, ExcelService>(Reuse.Singleton);
            // Cache.Cache is qualified because Cache is also a namespace imported here.
            registrator.Register<ICache, Cache.Cache>(Reuse.Singleton);
            registrator.Register<IPersistence, Persistence>(Reuse.Singleton);
            registrator.Register<IDataBroker, DataBroker>(Reuse.Singleton);
            registrator.Register<IApplicationSettings, ApplicationSettings>(Reuse.Singleton);
            registrator.Register<IApplicationStateManager, ApplicationStateManager>(Reuse.Singleton);
            registrator.Register<IViewModelStateManager, ViewModelStateManager>(Reuse.Singleton);
            registrator.Register<ILottieFetcher, LottieFetcher>(Reuse.Singleton);
            // Some view models take the translator by its class, others by its interface.
            registrator.RegisterMany<DefaultErrorTranslator>(Reuse.Singleton);
            registrator.Register<ErrorTracker>(Reuse.Singleton);
            registrator.RegisterMany<ShowQtyDialog>(Reuse.Singleton);
            // Transient: each resolve gets its own handler.
            registrator.Register<UrlNavigationHandler>();

            // AppMetrica observes the application, ScreenDataStore the screens.
            registrator.RegisterMany<AppMetrica>(Reuse.Singleton);
            registrator.RegisterMany<ScreenDataStore>(Reuse.Singleton);
            // The analytics calls go to the platform's Mellelia SDK, where there is one.
            registrator.RegisterDelegate<IMelleliaSdkAnalytics>(r => r.Resolve<IMelleliaPlatformSdk>(IfUnresolved.ReturnDefault));
            // Each screen data store is one instance for the whole process.
            registrator.Register<StaticProductListDataStore>(Reuse.Singleton);
            registrator.Register<ProductDetailsScreenDataStore>(Reuse.Singleton);
            registrator.Register<ProductsListDataStore>(Reuse.Singleton);
            registrator.Register<MetricaCsvRepository>(Reuse.Singleton);

            // Loyalty managers and services are singletons. SubscriptionUpdateUseCase and
            // CheckAccountInteractor below have no reuse and are created on every resolve.
            registrator.Register<ILoyaltyManager, LoyaltyManager>(Reuse.Singleton);
            registrator.Register<ILoyaltyCardManager, LoyaltyCardManager>(Reuse.Singleton);
            registrator.Register<ILoyaltyTriggersManager, LoyaltyTriggersManager>(Reuse.Singleton);
            registrator.Register<ILoyaltyPersonalizedGreetingsManager, LoyaltyPersonalizedGreetingsManager>(Reuse.Singleton);
            registrator.Register<LoymaxPushTokenService>(Reuse.Singleton);
            registrator.Register<LastPushTokenContainer>(Reuse.Singleton);
            registrator.Register<IUniversalLinksService, UniversalLinksService>(Reuse.Singleton);
            registrator.Register<IFeedbackContactsProvider, FeedbackContactsProvider>(Reuse.Singleton);
            registrator.Register<SupportChatMessageManager>(Reuse.Singleton);
            registrator.Register<SubscriptionUpdateUseCase>();
            registrator.Register<Favorites>(Reuse.Singleton);
            registrator.Register<IInfoPagesRepository, InfoPagesRepository>(Reuse.Singleton);
            registrator.Register<CheckAccountInteractor>();
            registrator.Register<IPointsTransferManager, PointsTransferManager>(Reuse.Singleton);
            registrator.RegisterMany<LoyaltyPointsExpirationService>(Reuse.Singleton);
            registrator.RegisterMany<PointsTransferService>(Reuse.Singleton);
            registrator.RegisterMany<TransactionDetailsService>(Reuse.Singleton);
            registrator.RegisterMany<TransactionDetailsRepository>(Reuse.Singleton);
            registrator.RegisterMany<LoyaltyProgramRequestsProvider>(Reuse.Singleton);
            // No reuse: each resolve gets a new provider, under every interface it implements.
            registrator.RegisterMany<LoyaltyExpirationPointsDataProvider>();
            // The balance row of the points expiration screen, built afresh for each screen.
            registrator.Register<NewLoyaltyBalanceItemViewModel>();
            // Each screen loads its own contact list.
            registrator.RegisterMany<ContactsLoader>();

            // RegisterMany exposes each of these classes under its interfaces.
            // RecommendationService is registered by IRecommendationService only, and takes
            // IRecommendationApiService, IProductsRepository and IDeviceService from the
            // container.
            registrator.RegisterMany<RecommendationApiService>(Reuse.Singleton);
            registrator.Register<IRecommendationService, RecommendationService>(Reuse.Singleton);
            registrator.RegisterMany<TrackingApiService>(Reuse.Singleton);
            registrator.RegisterMany<ProductPostService>(Reuse.Singleton);
            registrator.RegisterMany<ProductPostApiService>(Reuse.Singleton);

            registrator.Register<IEcomTracker, EcomTracker>(Reuse.Singleton);
            // One StoresMemoryCache instance answers for all of its interfaces.
            // StoreDetailsServicesItemViewModel below is transient, one per resolve.
            registrator.RegisterMany<StoresMemoryCache>(Reuse.Singleton);
            registrator.Register<IStoreRepository, StoreRepository>(Reuse.Singleton);
            registrator.Register<IStoreServiceRepository, StoreServiceRepository>(Reuse.Singleton);
            registrator.Register<IRegionRepository, RegionRepository>(Reuse.Singleton);
            registrator.Register<IFullStoreFilterService, FullStoreFilterService>(Reuse.Singleton);
            registrator.Register<StoreDetailsServicesItemViewModel>();
            registrator.Register<ReviewsEcomService>(Reuse.Singleton);
            registrator.Register<ReviewsMneniyaService>(Reuse.Singleton);
            registrator.Register<ReviewCheckAddingService>(Reuse.Singleton);
            registrator.Register<GiftCardsService>(Reuse.Singleton);
        }

        /// <summary>
        /// Clients fall into four groups by base URL provider: admin tool, ecom, IReviewsMneniyaApi
        /// with its own provider, and the three retail-rocket clients. Only the retail-rocket
        /// clients get a handler other than the shared CoreHttpMessageHandler.
        /// </summary>
        private static void RegisterApis(IRegistrator registrator)
        {
            // Resolved from the container when each client is first built.
            // AdminToolBaseUrlProvider is a singleton, so every admin-tool client shares it.
            Func<IResolverContext, IEnvironmentBaseUrlProvider> adminTool = r => r.Resolve<AdminToolBaseUrlProvider>();
            Func<IResolverContext, IEnvironmentBaseUrlProvider> ecom = r => r.Resolve<EcomBaseUrlProvider>();
            // The retail-rocket hosts get the partner credentials added to every query.
            Func<IResolverContext, HttpMessageHandler> partnerCredentials =
                r => new RocketRetailRequestInterceptor(r.Resolve<IAdminContext>(), r.Resolve<CoreHttpMessageHandler>());

            RegisterApi<IAdminToolApi>(registrator, adminTool);
            RegisterApi<IAuthApi>(registrator, adminTool);
            RegisterApi<IPromotionsApi>(registrator, adminTool);
            RegisterApi<IPersonalCabinetApi>(registrator, adminTool);
            RegisterApi<IFeedbackApi>(registrator, adminTool);
            RegisterApi<ILoyaltyProgramApi>(registrator, adminTool);
            RegisterApi<ILoyaltyProgramAdminApi>(registrator, adminTool);
            RegisterApi<ILoymaxApi>(registrator, adminTool);
            RegisterApi<IInfoPagesApi>(registrator, adminTool);
            RegisterApi<IGiftCardsApi>(registrator, adminTool);
            RegisterApi<IStoreDirectoryApi>(registrator, adminTool);

            RegisterApi<IReviewsEcomApi>(registrator, ecom);
            RegisterApi<IFavoritesApi>(registrator, ecom);
            RegisterApi<IPriceCheckerApi>(registrator, ecom);
            RegisterApi<IPriceCheckerEventsApi>(registrator, ecom);
            // Created with new rather than resolved, so this provider takes nothing from the
            // container.
            RegisterApi<IReviewsMneniyaApi>(registrator, _ => new ReviewsMneniyaBaseUrlProvider());

            // The handler delegate runs once per client, so each of these three clients gets its
            // own RocketRetailRequestInterceptor, all wrapping the one shared
            // CoreHttpMessageHandler. Their URL providers are created directly rather than
            // resolved.
            RegisterApi<IRecommendationApi>(registrator, _ => new RecommendationsUrlProvider(), partnerCredentials);
            RegisterApi<ITrackingApi>(registrator, _ => new TrackingUrlProvider(), partnerCredentials);
            RegisterApi<IProductPostApi>(registrator, _ => new ProductPostUrlProvider(), partnerCredentials);
        }

        /// <summary>
        /// A singleton Refit client whose base address follows the current environment.
        /// </summary>
        private static void RegisterApi<TApi>(
            IRegistrator registrator,
            Func<IResolverContext, IEnvironmentBaseUrlProvider> baseUrlProvider,
            Func<IResolverContext, HttpMessageHandler> messageHandler = null)
        {
            // With Reuse.Singleton the delegate runs only on the first resolve of TApi, and that
            // is when the base URL provider and handler are obtained. When no handler delegate is
            // given, the shared CoreHttpMessageHandler is used.
            registrator.RegisterDelegate(r => RestService.For<TApi>(
                    new EnvironmentHttpClient(
                        baseUrlProvider(r),
                        r.Resolve<IEnvironmentManager>(),
                        messageHandler?.Invoke(r) ?? r.Resolve<CoreHttpMessageHandler>())),
                Reuse.Singleton);
        }
    }
}
