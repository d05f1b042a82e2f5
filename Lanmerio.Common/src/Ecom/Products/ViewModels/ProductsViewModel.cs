/*
 * Loads a product list screen page by page and keeps the products, visual state, error text and
 * banners for the view. Reload clears everything and loads the first page; LoadMore appends the
 * next page at an offset equal to the number of products already shown, until the server's total
 * is reached. The screen's parameter chooses the request: promo products, cashback products, a
 * brand, a category with a brand, or a category narrowed by the current filter selection. Sorting,
 * retry and applied filters all go through Reload. Start also picks the promotions placed on this
 * category as banners, and NavigateToDetails and OnBannerClicked hand their targets to the
 * navigation commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using AsyncAwaitBestPractices;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Analytics.YandexAppMetrica.DataStores;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Common.Models;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.ProducModels.ViewModels;
using Lanmerio.Common.Ecom.Products.ViewModels.Filters;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Promotions;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Ecom.Products.ViewModels
{
    /// <summary>
    /// A product list of the catalog: a category (or a brand within it), promo products or
    /// products with cashback, loaded page by page in the active store. A category's list is
    /// narrowed by the filters chosen on its filters screen and shows the banners placed on it.
    /// </summary>
    public class ProductsViewModel : ScreenViewModel<ProductsViewModel.Parameter>
    {
        /// <summary>
        /// Each request asks for this many products, and the offset counts products already shown.
        /// </summary>
        private const int PageSize = 25;
        private readonly IProductsManager _productsManager;
        private readonly IErrorTranslator _errorTranslator;
        /// <summary>
        /// Each item gets _itemDisposables, so its subscriptions are released when the list reloads
        /// or the screen closes.
        /// </summary>
        private readonly Func<Product, ICollection<IDisposable>, ProductItemViewModel> _itemFactory;
        private readonly ProductsListDataStore _productsListDataStore;
        private readonly IAdminContext _adminContext;
        /// <summary>
        /// Null until the filters screen returns a choice; while null, the category request is sent
        /// with no filter list.
        /// </summary>
        private ProductFiltersViewModel.Selection _filters;
        private IReadOnlyList<SalesAndNewsItemViewModel> _banners = new List<SalesAndNewsItemViewModel>();
        private VisualState _state;
        private string _errorMessage = string.Empty;
        /// <summary>
        /// The total reported by the last successful page; together with the number of shown
        /// products it decides CanLoadMore.
        /// </summary>
        private int _totalCount;
        /// <summary>
        /// Set for the length of every page request, including the first one from Reload, so
        /// LoadMore does not start a second request.
        /// </summary>
        private bool _isLoadingMore;
        private readonly CompositeDisposable _itemDisposables = new CompositeDisposable();

        public ProductsViewModel(BrokerToken brokerToken,
            IProductsManager productsManager,
            IErrorTranslator errorTranslator,
            Func<Product, ICollection<IDisposable>, ProductItemViewModel> itemFactory,
            ProductsListDataStore productsListDataStore,
            IAdminContext adminContext) : base(brokerToken)
        {
            _adminContext = adminContext;
            _productsManager = productsManager;
            _errorTranslator = errorTranslator;
            _itemFactory = itemFactory;
            _productsListDataStore = productsListDataStore;
            // The item subscriptions are disposed together with the screen.
            _itemDisposables.AddTo(CloseDisposable);
        }

        protected override string ScreenName => "Item_list";

        public string Title => Argument.Title ?? string.Empty;

        public ObservableRangeCollection<ProductItemViewModel> Products { get; } = new ObservableRangeCollection<ProductItemViewModel>();

        public ProductSortType SortType { get; private set; } = new ProductSortType();

        public VisualState State
        {
            get => _state;
            private set => SetProperty(ref _state, value);
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            private set => SetProperty(ref _errorMessage, value);
        }

        public string EmptyText => "Товары не найдены";

        /// <summary>
        /// With 25 of 60 products shown this is true; after three pages, at 60 of 60, it is false;
        /// it is also false before the first page arrives, because the total is then 0.
        /// </summary>
        public bool CanLoadMore => Products.Count < _totalCount;

        public UICommand<ProductDetailsViewModel.Parameter> NavigateToProductCommand { get; } =
            new UICommand<ProductDetailsViewModel.Parameter>();

        /// <summary>
        /// Filters apply only to a category list without a brand, which is the only case where
        /// Request sends _filters.
        /// </summary>
        public bool HasFilters => Argument.ProductsToLoad == ProductsToLoad.ByCategory && string.IsNullOrEmpty(Argument.BrandCode);

        public UICommand<ProductFiltersViewModel.Parameter> OpenFiltersCommand { get; } = new UICommand<ProductFiltersViewModel.Parameter>();

        /// <summary>
        /// The promotions placed on this category's screen.
        /// </summary>
        public IReadOnlyList<SalesAndNewsItemViewModel> Banners
        {
            get => _banners;
            private set => SetProperty(ref _banners, value);
        }

        public UICommand<PromotionViewModel.Parameter> OpenPromotionCommand { get; } = new UICommand<PromotionViewModel.Parameter>();

        public override async Task Start()
        {
            await base.Start().ConfigureAwait(false);
            // The list is loaded before the promotions are requested, so banners can only appear
            // after the first page.
            await Reload().ConfigureAwait(false);
            var promotions = await _adminContext.GetPromotions().ConfigureAwait(false);
            // A failed promotions request or a list without a category slug leaves the banner list
            // empty.
            if (promotions.IsSuccess && !string.IsNullOrEmpty(Argument.Slug))
            {
                // A promotion is kept when it belongs to this category and is placed on the
                // category screen; a promotion with no Positions fails the == true test and is
                // skipped.
                Banners = promotions.Value
                    .Where(p => p.CategoryCode == Argument.Slug && p.Positions?.Contains(Position.CategorySubcategory) == true)
                    .Select(p => new SalesAndNewsItemViewModel(p, _adminContext))
                    .ToList();
            }
        }

        public void OnBannerClicked(SalesAndNewsItemViewModel banner) =>
            OpenPromotionCommand.Trigger(new PromotionViewModel.Parameter(banner.Id));

        /// <summary>
        /// Opens the filters with the current choice; an applied choice loads the list again.
        /// </summary>
        public async Task OpenFilters()
        {
            // The current selection goes with the parameter so the filters screen opens with it.
            var parameter = new ProductFiltersViewModel.Parameter(Argument.Slug, _filters);
            OpenFiltersCommand.Trigger(parameter);
            var selection = await parameter.WaitForResultAsync().ConfigureAwait(false);
            // A null result means the filters screen closed without applying, so the current
            // filters and list stay as they are.
            if (selection == null)
            {
                return;
            }
            _filters = selection;
            await Reload().ConfigureAwait(false);
        }

        public override async Task OnResumed()
        {
            await base.OnResumed().ConfigureAwait(false);
            // Analytics names this screen after the list shown last.
            _productsListDataStore.SetTitle(Title);
        }

        public void Retry() => Reload().SafeFireAndForget();

        public void ChangeSort(ProductSortType sortType)
        {
            // A null sort falls back to a new default ProductSortType.
            SortType = sortType ?? new ProductSortType();
            Reload().SafeFireAndForget();
        }

        public void LoadMore()
        {
            // Stops a second request while one is running and stops paging once all products are
            // shown.
            if (_isLoadingMore || !CanLoadMore)
            {
                return;
            }
            // The offset is the number of products already shown, so with 50 shown the next page
            // starts at 50.
            LoadPage(Products.Count).SafeFireAndForget();
        }

        public void NavigateToDetails(ProductItemViewModel item) =>
            NavigateToProductCommand.Trigger(new ProductDetailsViewModel.Parameter(item.Product, ProductDetailsViewModel.ForCase.Default));

        private async Task Reload()
        {
            State = VisualState.InProgress;
            // Products and their subscriptions are cleared before the request, and the total is
            // reset so CanLoadMore stays false until the first page arrives.
            Products.Clear();
            _itemDisposables.Clear();
            _totalCount = 0;
            await LoadPage(0).ConfigureAwait(false);
        }

        private async Task LoadPage(int offset)
        {
            _isLoadingMore = true;
            var result = await Request(offset).ConfigureAwait(false);
            _isLoadingMore = false;

            if (result.IsFailure)
            {
                // Only a failed first page replaces the list with the error state; a failed later
                // page keeps the shown products, and CanLoadMore stays true so paging can be tried
                // again.
                if (offset == 0)
                {
                    (_, ErrorMessage) = _errorTranslator.Translate(result.Error);
                    State = VisualState.Error;
                }
                return;
            }

            // A missing result value counts as an empty page with a total of 0.
            var items = result.Value?.Items ?? new List<Product>();
            _totalCount = result.Value?.TotalCount ?? 0;
            Products.AddRange(items.Select(p => _itemFactory(p, _itemDisposables)));
            RaisePropertyChanged(nameof(CanLoadMore));
            // After a successful page, no products at all means the empty state.
            State = Products.Any() ? VisualState.Default : VisualState.Empty;
        }

        /// <summary>
        /// Promo and cashback lists ignore the slug, the brand and the filters. A brand lists the
        /// whole brand when there is no slug, otherwise the category within that brand. Everything
        /// else is a category request with the current filter selection or with none.
        /// </summary>
        private Task<Result<ProductResult, DomainError>> Request(int offset)
        {
            var p = Argument;
            switch (p.ProductsToLoad)
            {
                case ProductsToLoad.ByPromoOnly:
                    return _productsManager.GetProductsSuperPricesAsync(offset, SortType, null, perPage: PageSize);
                case ProductsToLoad.ByCashbackAvailable:
                    return _productsManager.GetProductsByCashbackAvailableAsync(offset, SortType, null, true, PageSize);
                default:
                    if (!string.IsNullOrEmpty(p.BrandCode))
                    {
                        return string.IsNullOrEmpty(p.Slug)
                            ? _productsManager.GetProductsByBrandAsync(p.BrandCode, offset, SortType, new List<string>(), perPage: PageSize)
                            : _productsManager.GetProductsByCategoryAndBrandAsync(p.Slug, p.BrandCode, offset, SortType, perPage: PageSize);
                    }
                    return _filters == null
                        ? _productsManager.GetProductsByCategoryAsync(p.Slug, offset, SortType, true, (List<string>)null, PageSize)
                        : _productsManager.GetProductsByCategoryAsync(p.Slug, offset, SortType, true, _filters.Filters, PageSize);
            }
        }

        public class Parameter : BrokeredParameter
        {
            /// <summary>
            /// A category's name becomes the title and its code becomes the slug, for a plain
            /// category list.
            /// </summary>
            public Parameter(Category category)
                : this(category.Name, category.Code, ProductsToLoad.ByCategory)
            {
            }

            /// <summary>
            /// slug is the category code; with a brand code and no slug the whole brand is listed.
            /// </summary>
            public Parameter(string title, string slug, ProductsToLoad productsToLoad, string brandCode = null)
            {
                Title = title;
                Slug = slug;
                ProductsToLoad = productsToLoad;
                BrandCode = brandCode;
            }

            public string Title { get; }

            public string Slug { get; }

            public ProductsToLoad ProductsToLoad { get; }

            public string BrandCode { get; }
        }
    }
}
