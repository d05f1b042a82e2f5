/*
 * The loader fetches a product's details for the active store through the repository and, on
 * success, maps the product through Build. Build creates one ProductInCart, one ProductImages and
 * one not-all-modifications warning and shares them across the main section, the modifications and
 * the to-cart button, so all these parts act on the same cart state. Factories supplied at
 * construction create the cart wrapper, the favorites button and the recommendations anew for each
 * load.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Profile;
using Lanmerio.Common.Recommendations.ViewModels;
using CSharpFunctionalExtensions;
using ImTools;
using static Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails.ProductDetailsViewModel_D;

namespace Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails
{
    /// <summary>
    /// Loads a product's details (from the product given, or from its code) in the active store
    /// and builds the view models of the details screen around one ProductInCart.
    /// </summary>
    public class ContentLoader
    {
        /// <summary>
        /// Passed on to the to-cart view model; a null list becomes empty.
        /// </summary>
        private readonly List<string> _breadcrumbs;
        /// <summary>
        /// Passed unchanged to the cart factory and to the main and modification view models.
        /// </summary>
        private readonly ForCase _forCase;
        private readonly IProductsRepository _productsRepository;
        private readonly IEcomContext _ecomContext;
        private readonly IEcomImageLinkProvider _imageLinkProvider;
        private readonly Func<Product, ForCase, ProductInCart> _productInCartFactory;
        private readonly Func<Product, FavoritesButtonViewModel> _favoritesButtonFactory;
        private readonly Func<RecommendationsViewModel> _recommendationsFactory;

        public ContentLoader(
            List<string> breadcrumbs,
            ForCase forCase,
            IProductsRepository productsRepository,
            IEcomContext ecomContext,
            IEcomImageLinkProvider imageLinkProvider,
            Func<Product, ForCase, ProductInCart> productInCartFactory,
            Func<Product, FavoritesButtonViewModel> favoritesButtonFactory,
            Func<RecommendationsViewModel> recommendationsFactory)
        {
            _breadcrumbs = breadcrumbs ?? new List<string>();
            _forCase = forCase;
            _productsRepository = productsRepository;
            _ecomContext = ecomContext;
            _imageLinkProvider = imageLinkProvider;
            _productInCartFactory = productInCartFactory;
            _favoritesButtonFactory = favoritesButtonFactory;
            _recommendationsFactory = recommendationsFactory;
        }

        /// <summary>
        /// Gima id to look the product up by, when the code is not known.
        /// </summary>
        public string GimaId { get; set; }

        /// <summary>
        /// "online" for the shop, "offline" for a purchase made in a store.
        /// </summary>
        public string Channel { get; set; } = "online";

        public async Task<Result<ProductDetailsContent, DomainError>> LoadContent(Union<Unit, Product, string>.union productOrCode)
        {
            // Even when a product is given, details are fetched again by its code; a null code
            // becomes an empty string.
            var code = productOrCode.Match(product => product.Code, productCode => productCode) ?? string.Empty;
            // With no active store, store id 0 is sent.
            var storeId = _ecomContext.ActiveStore?.Id ?? 0;
            var result = await _productsRepository
                .GetProductDetailAsync(code, storeId, GimaId, Channel)
                .ConfigureAwait(false);
            // Build runs only on success; a failure passes through unchanged.
            return result.Map(Build);
        }

        private ProductDetailsContent Build(Product product)
        {
            // A single ProductInCart per load is shared by the main section and the to-cart
            // button.
            var productInCart = _productInCartFactory(product, _forCase);
            var productImages = new ProductImages(product, _imageLinkProvider);
            // The same warning instance goes to the modifications and the to-cart view models.
            var notAllModsWarning = new NotAllModificationsWarningViewModel();

            var toolbar = new ToolbarViewModel();
            toolbar.Bind(product.Title ?? product.Name ?? string.Empty);

            var main = new MainViewModel(
                productInCart,
                product,
                _forCase,
                new ImagesAndCashbackViewModel(productImages, new SalesIconsViewModel(product)),
                new PriceAndLabelsViewModel(product),
                new AdultWarningsViewModel(product),
                (p, forCase, inCart) => new ModificationsViewModel(p, forCase, inCart, productImages, notAllModsWarning),
                new DescriptionAndCharacteristicsViewModel(product),
                new BrandAndCategoryViewModel(product),
                new UnitTypeInfoViewModel(product),
                _recommendationsFactory());

            return new ProductDetailsContent(
                toolbar,
                main,
                new ToCartViewModel(productInCart, product, _breadcrumbs, notAllModsWarning),
                _favoritesButtonFactory(product));
        }
    }
}
