/*
 * Shows a fixed list of products handed in through Parameter rather than loaded by the screen. The
 * constructor copies the title and creates an empty collection. Start turns each product into an
 * item view model via the injected factory, fills the collection in one ReplaceRange and then sets
 * TotalCount. Every resume reports the title to the analytics data store. Navigation to product
 * details, the quantity dialog and reviews are exposed as UICommands, and NavigateToDetails
 * triggers the first of these.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Analytics.YandexAppMetrica.DataStores;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.ProducModels.ViewModels;
using Lanmerio.Common.Ecom.Reviews.ViewModels;

namespace Lanmerio.Common.Ecom.Products
{
    public class StaticProductListViewModel : ScreenViewModel
    {
        private readonly Parameter _parameter;
        /// <summary>
        /// Takes a product and a collection of disposables. Start passes CloseDisposable as that
        /// collection for every item.
        /// </summary>
        private readonly Func<Product, ICollection<IDisposable>, ProductItemViewModel> _factory;
        private readonly StaticProductListDataStore _staticProductListDataStore;

        private string _title;

        public string Title
        {
            get => _title;
            private set => RaiseAndSetIfChanged(ref _title, value);
        }

        public ObservableRangeCollection<ProductItemViewModel> Products { get; }

        private string _totalCount;

        public string TotalCount
        {
            get => _totalCount;
            private set => RaiseAndSetIfChanged(ref _totalCount, value);
        }

        public UICommand<Lanmerio.Common.Ecom.Products.ViewModels.ProductDetailsViewModel.Parameter> NavigateToProductCommand { get; } =
            new UICommand<Lanmerio.Common.Ecom.Products.ViewModels.ProductDetailsViewModel.Parameter>();

        public UICommand<ProductItemViewModel> ShowQtyDialogCommand { get; } =
            new UICommand<ProductItemViewModel>();

        public UICommand<ProductReviewsViewModel.Parameter> OpenReviewsCommand { get; } =
            new UICommand<ProductReviewsViewModel.Parameter>();

        public StaticProductListViewModel(
            Parameter parameter,
            Func<Product, ICollection<IDisposable>, ProductItemViewModel> factory,
            StaticProductListDataStore staticProductListDataStore)
        {
            _parameter = parameter;
            _factory = factory;
            _staticProductListDataStore = staticProductListDataStore;
            Title = _parameter.Title;
            // Stays empty until Start has built the item list.
            TotalCount = string.Empty;

            Products = new ObservableRangeCollection<ProductItemViewModel>();
        }

        public override async Task Start()
        {
            await base.Start();
            // The Select is deferred, so the factory runs while ReplaceRange enumerates. Calling
            // Start again would rebuild every item view model and replace the old ones.
            var products = _parameter.Products.Select(p => _factory(p, CloseDisposable));
            Products.ReplaceRange(products);
            // The count is taken after the replacement, so it reflects the items actually built,
            // such as "12" for twelve products.
            TotalCount = Products.Count.ToString();
        }

        public override async Task OnResumed()
        {
            await base.OnResumed();
            // Runs on every resume, not only the first, so the data store receives the title again
            // each time the screen comes back.
            _staticProductListDataStore.SetTitle(_parameter.Title);
        }

        public void NavigateToDetails(ProductItemViewModel itemViewModel)
        {
            // Details always open with ForCase.Default for items from this list.
            var parameter = new ProductDetailsViewModel.Parameter(itemViewModel.Product, ProductDetailsViewModel.ForCase.Default);
            NavigateToProductCommand.Trigger(parameter);
        }

        /// <summary>
        /// Input for the screen, with get-only properties. Products is only enumerated when Start
        /// runs, so a lazy sequence is evaluated at that point.
        /// </summary>
        public class Parameter
        {
            public string Title { get; }
            public IEnumerable<Product> Products { get; }
            public CameFrom From { get; }

            public Parameter(string title, IEnumerable<Product> products, CameFrom from)
            {
                Title = title;
                Products = products;
                From = from;
            }
        }

        public enum CameFrom
        {
            Unknown,
            RocketRetail
        }
    }
}
