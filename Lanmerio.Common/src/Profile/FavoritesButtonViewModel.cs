/*
 * Drives one product's favourite toggle. The first state comes from the shared Favorites store and
 * later changes arrive through its Changed event. A tap either starts login for guests, or flips
 * the heart at once and asks the store to save it. The event subscription is undone when the
 * item's Disposables are disposed.
 */
using System.Reactive.Disposables;
using System.Threading.Tasks;
using AsyncAwaitBestPractices;
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.Authorization.Managers;

namespace Lanmerio.Common.Profile
{
    /// <summary>
    /// The heart on a product: filled while the product is a favourite. Guests are sent to login.
    /// </summary>
    public class FavoritesButtonViewModel : BaseItemViewModel
    {
        private readonly Product _product;
        private readonly Favorites _favorites;
        private readonly IUserContext _userContext;
        private readonly ILoginManager _loginManager;
        private bool _productInFavorites;
        private bool _isBusy;

        public FavoritesButtonViewModel(Product product, Favorites favorites, IUserContext userContext, ILoginManager loginManager)
        {
            _product = product;
            _favorites = favorites;
            _userContext = userContext;
            _loginManager = loginManager;
            // A null product is always shown as not a favourite, and its taps are ignored.
            _productInFavorites = product != null && favorites.Contains(product.Id);

            _favorites.Changed += OnFavoritesChanged;
            // Unsubscribing through Disposables stops the shared Favorites from holding on to this
            // view model through its event after disposal.
            Disposable.Create(() => _favorites.Changed -= OnFavoritesChanged).AddTo(Disposables);
        }

        public bool ProductInFavorites
        {
            get => _productInFavorites;
            private set => SetProperty(ref _productInFavorites, value);
        }

        public void OnHeartClicked()
        {
            // _isBusy drops taps while a save runs, so two quick taps cannot send opposite
            // requests at the same time.
            if (_product == null || _isBusy)
            {
                return;
            }

            if (!_userContext.Authorized)
            {
                // Guests only get the login flow; the heart does not change, and the tap is not
                // repeated after login.
                _loginManager.LoginAsync(displayOnboardings: false).SafeFireAndForget();
                return;
            }

            ToggleAsync().SafeFireAndForget();
        }

        private async Task ToggleAsync()
        {
            _isBusy = true;
            // Example: a product not in favourites is tapped, the heart fills, SetFavorite(id,
            // true) is sent, and on false the heart is emptied again.
            var wanted = !ProductInFavorites;
            // Shown at once; put back when the server refuses.
            ProductInFavorites = wanted;
            if (!await _favorites.SetFavorite(_product.Id, wanted).ConfigureAwait(false))
            {
                ProductInFavorites = !wanted;
            }
            _isBusy = false;
        }

        private void OnFavoritesChanged(int productId, bool isFavorite)
        {
            // Events for other products are ignored.
            if (_product != null && productId == _product.Id)
            {
                ProductInFavorites = isFavorite;
            }
        }
    }
}
