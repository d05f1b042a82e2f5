/*
 * Shows the favourite products screen. Start loads the list from the API through Favorites, turns
 * each product into an item view model with the injected factory, and moves State through
 * InProgress to Error, Empty or Default; Retry repeats the load. The Changed subscription, tied to
 * CloseDisposable, drops items whose product stops being a favourite, while additions appear only
 * on the next load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using AsyncAwaitBestPractices;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.ProducModels.ViewModels;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.Profile
{
    /// <summary>
    /// The user's favourite products in the active store. A product taken out of the favourites
    /// (here or anywhere else) leaves the list at once.
    /// </summary>
    public class FavoritesViewModel : ScreenViewModel
    {
        private readonly Favorites _favorites;
        /// <summary>
        /// Each item gets CloseDisposable as its disposable collection, so whatever it registers
        /// there is disposed with the screen.
        /// </summary>
        private readonly Func<Product, ICollection<IDisposable>, ProductItemViewModel> _itemFactory;
        private VisualState _state;

        public FavoritesViewModel(Favorites favorites, Func<Product, ICollection<IDisposable>, ProductItemViewModel> itemFactory)
        {
            _favorites = favorites;
            _itemFactory = itemFactory;

            _favorites.Changed += OnFavoritesChanged;
            Disposable.Create(() => _favorites.Changed -= OnFavoritesChanged).AddTo(CloseDisposable);
        }

        protected override string ScreenName => "Favourite";

        public string Title => "Избранное";

        public string EmptyText => "В избранном пока нет товаров";

        public string ErrorText => "Не удалось загрузить избранное";

        public ObservableRangeCollection<ProductItemViewModel> Products { get; } = new ObservableRangeCollection<ProductItemViewModel>();

        public VisualState State
        {
            get => _state;
            private set => SetProperty(ref _state, value);
        }

        public UICommand<ProductDetailsViewModel.Parameter> NavigateToProductCommand { get; } =
            new UICommand<ProductDetailsViewModel.Parameter>();

        public override async Task Start()
        {
            await base.Start().ConfigureAwait(false);
            // The list is loaded only after base.Start has finished.
            await Load().ConfigureAwait(false);
        }

        /// <summary>
        /// Retry does not wait for the load it starts.
        /// </summary>
        public void Retry() => Load().SafeFireAndForget();

        public void NavigateToDetails(ProductItemViewModel item) =>
            NavigateToProductCommand.Trigger(new ProductDetailsViewModel.Parameter(item.Product, ProductDetailsViewModel.ForCase.Default));

        private async Task Load()
        {
            State = VisualState.InProgress;
            // A null reply counts as a failed request; an empty list is a success that shows the
            // Empty state.
            var products = await _favorites.GetFavoritesFromApi(null).ConfigureAwait(false);
            if (products == null)
            {
                State = VisualState.Error;
                return;
            }

            // ReplaceRange swaps the whole list, so items from an earlier load are dropped.
            Products.ReplaceRange(products.Select(p => _itemFactory(p, CloseDisposable)));
            State = Products.Any() ? VisualState.Default : VisualState.Empty;
        }

        private void OnFavoritesChanged(int productId, bool isFavorite)
        {
            // Additions are ignored here; a product marked as a favourite elsewhere shows up only
            // after the next load.
            if (isFavorite)
            {
                return;
            }

            // ToList copies the matches before RemoveRange changes the collection the lazy Where
            // reads from.
            var removed = Products.Where(x => x.Product.Id == productId).ToList();
            if (removed.Any())
            {
                Products.RemoveRange(removed);
                // Example: removing product 7 from a list holding only that item leaves Products
                // empty and sets State to Empty.
                State = Products.Any() ? VisualState.Default : VisualState.Empty;
            }
        }
    }
}
