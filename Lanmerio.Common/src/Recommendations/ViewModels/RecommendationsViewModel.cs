/*
 * Loads a RecommendationRequest into carousel rows and turns taps into navigation commands. Load
 * fetches every block at once through IRecommendationService and builds item view models with the
 * injected factory. It then swaps the whole row list in one ReplaceRange. Item subscriptions live
 * in one CompositeDisposable per load, which is replaced after each swap.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.ProducModels.ViewModels;
using Lanmerio.Common.Ecom.Products;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Ecom.Reviews.ViewModels;
using Lanmerio.Common.Recommendations.Models;

namespace Lanmerio.Common.Recommendations.ViewModels
{
    /// <summary>
    /// The recommendation carousels of a screen. Each block of a request loads on its own; a
    /// block without products is not shown.
    /// </summary>
    public class RecommendationsViewModel : BaseItemViewModel
    {
        private readonly IRecommendationService _recommendationService;
        /// <summary>
        /// Receives each product and the collection the new item must add its subscriptions to,
        /// which here is the current load's CompositeDisposable.
        /// </summary>
        private readonly Func<Product, ICollection<IDisposable>, ProductItemViewModel> _itemFactory;
        private CompositeDisposable _itemsDisposable = new CompositeDisposable();

        public RecommendationsViewModel(IRecommendationService recommendationService,
            Func<Product, ICollection<IDisposable>, ProductItemViewModel> itemFactory)
        {
            _recommendationService = recommendationService;
            _itemFactory = itemFactory;
            // The lambda reads the field when it runs, so disposing the view model disposes
            // whichever item set is current then, not the one created here.
            Disposables.Add(Disposable.Create(() => _itemsDisposable.Dispose()));
        }

        public ObservableRangeCollection<RecommendationBlockItemViewModel> Blocks { get; } = new ObservableRangeCollection<RecommendationBlockItemViewModel>();

        public bool IsVisible => Blocks.Count > 0;

        public UICommand<StaticProductListViewModel.Parameter> ShowAllCommand { get; } = new UICommand<StaticProductListViewModel.Parameter>();

        public UICommand<ProductDetailsViewModel.Parameter> NavigateToProductCommand { get; } = new UICommand<ProductDetailsViewModel.Parameter>();

        public UICommand<ProductReviewsViewModel.Parameter> OpenReviewsCommand { get; } = new UICommand<ProductReviewsViewModel.Parameter>();

        public UICommand<ProductItemViewModel> ShowQtyDialogCommand { get; } = new UICommand<ProductItemViewModel>();

        public async Task Load(RecommendationRequest request)
        {
            // Taken before the await, so a failed block is matched against the rows that were on
            // screen when the load began.
            var previous = Blocks.ToList();
            // All blocks are requested at once. WhenAll returns results in block order, so
            // results[i] belongs to request.Blocks[i]. If any Get throws, the exception leaves
            // Load here and Blocks stays as it was.
            var results = await Task.WhenAll(request.Blocks.Select(b => _recommendationService.Get(b.Algorithm)));

            var disposable = new CompositeDisposable();
            var blocks = new List<RecommendationBlockItemViewModel>();
            for (var i = 0; i < request.Blocks.Count; i++)
            {
                var block = request.Blocks[i];
                if (results[i].IsFailure)
                {
                    // With UpdateExisting, a failed block keeps the earlier row with the same
                    // request id, including its title and chevron state. In any other mode, or
                    // when no such row exists, the block disappears.
                    var kept = request.RefreshMode == RefreshMode.UpdateExisting
                        ? previous.FirstOrDefault(p => p.RequestId == block.RequestId)
                        : null;
                    if (kept != null)
                    {
                        // The kept products get fresh item view models in the new disposable,
                        // because the old items are disposed below.
                        blocks.Add(Rebuild(kept.Title, kept.RequestId, kept.Products, kept.ShevronVisible, disposable));
                    }

                    continue;
                }

                // A successful but empty result drops the row, even under UpdateExisting.
                if (results[i].Value.Length > 0)
                {
                    blocks.Add(Rebuild(block.Title, block.RequestId, results[i].Value, !request.ShevronHidden, disposable));
                }
            }

            Blocks.ReplaceRange(blocks);
            // The old items are disposed only after they have left Blocks.
            _itemsDisposable.Dispose();
            _itemsDisposable = disposable;
            // IsVisible is computed from Blocks, so its change must be raised by hand after the
            // swap.
            RaisePropertyChanged(nameof(IsVisible));
        }

        public void OnShowAllClick(RecommendationBlockItemViewModel block) =>
            ShowAllCommand.Trigger(new StaticProductListViewModel.Parameter(block.Title, block.Products, StaticProductListViewModel.CameFrom.RocketRetail));

        public void OnProductClick(ProductItemViewModel item) =>
            NavigateToProductCommand.Trigger(new ProductDetailsViewModel.Parameter(item.Product.Code));

        public void OnReviewsClick(ProductItemViewModel item) =>
            OpenReviewsCommand.Trigger(new ProductReviewsViewModel.Parameter(item.Product.Code, item.Product.GimaId));

        private RecommendationBlockItemViewModel Rebuild(string title, string requestId, IReadOnlyList<Product> products, bool shevronVisible,
            ICollection<IDisposable> disposable) =>
            new RecommendationBlockItemViewModel(title, requestId, products, products.Select(p => _itemFactory(p, disposable)).ToList(), shevronVisible);
    }
}
