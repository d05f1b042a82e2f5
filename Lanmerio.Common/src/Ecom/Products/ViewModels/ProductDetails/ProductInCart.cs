/*
 * Keeps one product's cart line in step with the details screen: how much of it is in the cart
 * with the chosen modifications, what that costs, and whether one more basket step may be added.
 * The modification choices collected in _selected are part of the lookup for the cart line, so
 * changing a choice can point the view model at a different line or at none. Every change to the
 * cart and every add or remove ends in Refresh, which reads the count back from the cart. Adding
 * needs an authorized user, an in-stock product outside the price checker, all modifications
 * chosen and room left in the stock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Ecom.Extensions;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.Products.Modifications;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.Authorization.Managers;
using static Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails.ProductDetailsViewModel_D;

namespace Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails
{
    /// <summary>
    /// One product of the details screen as a cart line: its count in the cart with the chosen
    /// modifications, and adding or removing one basket step.
    /// </summary>
    public class ProductInCart : BaseItemViewModel
    {
        private readonly Product _product;
        private readonly ForCase _forCase;
        private readonly Cart.Cart _cart;
        private readonly IUserContext _userContext;
        private readonly ILoginManager _loginManager;
        /// <summary>
        /// Chosen modification values, at most one per modification code, because
        /// WriteSelectedModifications removes any earlier choice for a code before adding the new
        /// one.
        /// </summary>
        private readonly List<SelectedModification> _selected = new List<SelectedModification>();
        private double _itemsInCartCount;
        private bool _isAllModificationsSelected;

        public ProductInCart(Product product, ForCase forCase, Cart.Cart cart, IUserContext userContext,
            ILoginManager loginManager, IEcomImageLinkProvider imageLinkProvider)
        {
            _product = product;
            _forCase = forCase;
            _cart = cart;
            _userContext = userContext;
            _loginManager = loginManager;

            Modifications = product.Modifications
                .Select(m => new ProductDetailsModificationItemViewModel_D(m,
                    (value, selected, disposables) => new ModificationValueViewModel(value, selected, disposables, imageLinkProvider)))
                .ToList();
            // A product without modifications counts as fully chosen, so the add guard never waits
            // on a selection that cannot be made.
            IsAllModificationsSelected = !Modifications.Any();

            // The cart reports changes through both an event and an observable; either one
            // re-reads the count, and both subscriptions end when Disposables is disposed.
            Observable
                .FromEvent<ProductOffer>(h => _cart.ItemCountChanged += h, h => _cart.ItemCountChanged -= h)
                .Subscribe(_ => Refresh())
                .AddTo(Disposables);
            _cart.CartChanged
                .Subscribe(_ => Refresh())
                .AddTo(Disposables);
            // Reads the count once at construction, because neither subscription fires for the
            // cart's current state.
            Refresh();
        }

        public IReadOnlyList<ProductDetailsModificationItemViewModel_D> Modifications { get; }

        public double ItemsInCartCount
        {
            get => _itemsInCartCount;
            private set
            {
                // Dependents are raised only on a real change; TotalCostInCart and CanAddToCart
                // both read this count.
                if (_itemsInCartCount == value) return;
                _itemsInCartCount = value;
                RaisePropertyChanged(nameof(TotalCostInCart));
                RaisePropertyChanged(nameof(CanAddToCart));
                RaisePropertyChanged();
            }
        }

        public bool IsAllModificationsSelected
        {
            get => _isAllModificationsSelected;
            private set => SetProperty(ref _isAllModificationsSelected, value);
        }

        /// <summary>
        /// The price checker shows the product without cart controls; otherwise the product must be
        /// in stock.
        /// </summary>
        public bool IsCartInteractionEnabled => _forCase != ForCase.PriceChecker && _product.InStock;

        /// <summary>
        /// One more basket step must fit into the stock.
        /// </summary>
        public bool CanAddToCart => _product.InStock
                                    && _cart.CanBeAdded(_product.Id)
                                    && ItemsInCartCount + _product.BasketStep <= (_product.Stock?.Qty ?? 0);

        /// <summary>
        /// Uses the price of the matching cart line, or else the price of an offer built with
        /// quantity 0 and the current choices; for example a line priced 120 with a count of 3
        /// gives 360, and no line gives a count of 0 and so 0.
        /// </summary>
        public double TotalCostInCart => (CurrentLine()?.Price ?? Offer(0).Price) * ItemsInCartCount;

        /// <summary>
        /// Replaces any earlier value for this modification's code, then checks that every
        /// modification of the product has a choice; Refresh follows because the cart line is
        /// looked up with the choices.
        /// </summary>
        public void WriteSelectedModifications(ProductModification modification, ProductModificationValue value)
        {
            _selected.RemoveAll(s => s.Code == modification.Code);
            _selected.Add(new SelectedModification(modification.Code, modification.Name, value));
            IsAllModificationsSelected = _product.Modifications.All(m => _selected.Any(s => s.Code == m.Code));
            Refresh();
        }

        /// <summary>
        /// An unauthorized user is sent to login and nothing is added, so the tap has to be
        /// repeated after login; the three guards then stop the add without any message.
        /// </summary>
        public async Task AddOneItemToCartAsync()
        {
            if (!_userContext.Authorized)
            {
                await _loginManager.LoginAsync(displayOnboardings: false).ConfigureAwait(false);
                return;
            }
            if (!IsCartInteractionEnabled || !IsAllModificationsSelected || !CanAddToCart)
            {
                return;
            }

            // The item is marked as changing for the length of the request; the finally clears the
            // mark and re-reads the count even when the request throws.
            _cart.MarkItemIsChanging(_product, true);
            try
            {
                var line = CurrentLine();
                // An existing line grows by one basket step; otherwise a new offer is added with a
                // quantity of one basket step.
                await (line != null
                    ? _cart.IncrementItemQty(line, _product.BasketStep)
                    : _cart.AddToBasket(Offer(_product.BasketStep))).ConfigureAwait(false);
            }
            finally
            {
                _cart.MarkItemIsChanging(_product, false);
                Refresh();
            }
        }

        public async Task RemoveOneItemFromCartAsync()
        {
            var line = CurrentLine();
            if (line == null)
            {
                return;
            }

            // A line holding more than one step shrinks by one step, otherwise it is removed; with
            // a step of 0.5, a quantity of 1.5 becomes 1.0, while 0.5 removes the line.
            await (line.Qty > _product.BasketStep
                ? _cart.DecrementItemQty(line, _product.BasketStep)
                : _cart.RemoveItem(line)).ConfigureAwait(false);
            Refresh();
        }

        /// <summary>
        /// ToList hands the offer its own list, so later choices do not change offers built
        /// earlier.
        /// </summary>
        private ProductOffer Offer(double qty) => _product.CreateOffer(qty, _selected.ToList());

        /// <summary>
        /// The lookup key is an offer with quantity 0 and the current choices; which line counts as
        /// a match is decided by _cart.GetFirst.
        /// </summary>
        private ProductOffer CurrentLine() => _cart.GetFirst(Offer(0));

        private void Refresh()
        {
            ItemsInCartCount = CurrentLine()?.Qty ?? 0;
            // Raised even when the count is unchanged, because the stock check and
            // _cart.CanBeAdded may answer differently after a cart change.
            RaisePropertyChanged(nameof(CanAddToCart));
        }
    }
}
