/*
 * Presents one product as a listing cell, deriving price, badge, stock and rating text from the
 * Product and keeping the in-cart quantity in step with the shared Cart. The constructor computes
 * the starting quantity and then subscribes to the cart's item-count, item-update and cart-changed
 * streams, so ItemsInCartCount follows changes made anywhere; each subscription is handed to the
 * caller's closeDisposable collection. The add and remove commands run AddOneItemToCartAsync and
 * RemoveOneItemFromCartAsync through PerformDebouncingTask. Adding first checks the offer through
 * CheckProductUseCase and may open the modifications dialog before writing to the cart, while the
 * quantity dialog is delegated to IShowQtyDialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Ecom.Extensions;
using Lanmerio.Common.Ecom.Products;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Managers.Dialogs;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.Authorization.Managers;
using Lanmerio.Common.Profile;
using AsyncAwaitBestPractices;

namespace Lanmerio.Common.Ecom.ProducModels.ViewModels {
    public class ProductItemViewModel : BaseItemViewModel {
        /// <summary>
        /// Upper bound on shown badges; SetupProductBadgesVisibility keeps only the first two in
        /// its priority order.
        /// </summary>
        private const int BadgesLimit = 2;
        private readonly Cart.Cart _cart;
        private readonly IEcomImageLinkProvider _ecomImageLinkProvider;
        private readonly CheckProductUseCase _checkUseCase;
        private readonly IModificationsDialogService _modificationsDialogService;
        private readonly IUserContext _userContext;
        private readonly ILoginManager _loginManager;
        private readonly IEcomTracker _ecomTracker;
        private readonly IEcomContext _ecomContext;
        private readonly IAdminContext _adminContext;
        private readonly IShowQtyDialog _showQtyDialog;
        
        /// <summary>
        /// Source for the pending auto-hide of the change-quantity controls; replaced on each
        /// OnChangeQtySetVisible so only the latest timer can hide them.
        /// </summary>
        private CancellationTokenSource _changeQtyTimerToken;
        
        /// <summary>
        /// Passed to the analytics view event in AddToCart; empty unless the owner assigns it.
        /// </summary>
        private List<string> _breadcrumbs = new List<string>();
        private List<ProductBadge> _visibleBadges = new List<ProductBadge>();
        
        private double _itemsInCartCount;
        private bool _isChangeQtyVisible;
        private bool _isOutOfStock;
        private bool _isQtyControlsVisible;
        private bool _isAvailableInShops;
        private string _availableInShopText;
        private string _manualInputQty = string.Empty;
        private UICommand<AvailableShopsPopupViewModel.Parameter> _openAvailableShopsCommand = new UICommand<AvailableShopsPopupViewModel.Parameter>();
        
        public ProductItemViewModel(
            Product product,
            Cart.Cart cart,
            IAdminContext adminContext,
            IEcomImageLinkProvider ecomImageLinkProvider,
            ICollection<IDisposable> closeDisposable,
            CheckProductUseCase checkUseCase,
            IModificationsDialogService modificationsDialogService,
            IUserContext userContext,
            ILoginManager loginManager,
            Func<Product, FavoritesButtonViewModel> favoritesButtonViewModelFactory,
            IEcomTracker ecomTracker,
            IEcomContext ecomContext,
            IShowQtyDialog showQtyDialog
        ) {
            Product = product;
            _cart = cart;
            _adminContext = adminContext;
            _ecomImageLinkProvider = ecomImageLinkProvider;
            _checkUseCase = checkUseCase;
            _modificationsDialogService = modificationsDialogService;
            _userContext = userContext;
            _loginManager = loginManager;
            _ecomTracker = ecomTracker;
            _ecomContext = ecomContext;
            _showQtyDialog = showQtyDialog;
            
            FavoritesButtonViewModel = favoritesButtonViewModelFactory(Product);
            
            // A product with modifications can sit in the cart as several lines sharing one Id, so
            // their quantities are summed (lines of 2 and 3 give 5); otherwise the first matching
            // line's Qty is used, or 0 when the product is absent.
            ItemsInCartCount = product.Modifications.Any()
                ? cart.Items.Where(i => i.Id == product.Id).Sum(c => c.Qty)
                : cart.Items.FirstOrDefault(i => i.Id == product.Id)?.Qty ?? 0;
            
            // Both cart events feed OnItemCountChanged, which ignores offers for other products
            // apart from refreshing CanAdd.
            Observable
                .FromEvent<ProductOffer>(h => _cart.ItemCountChanged += h, h => _cart.ItemCountChanged -= h)
                .Subscribe(OnItemCountChanged)
                .AddTo(closeDisposable);
            
            Observable
                .FromEvent<ProductOffer>(h => _cart.ItemReceivedOnUpdate += h, h => _cart.ItemReceivedOnUpdate -= h)
                .Subscribe(OnItemCountChanged)
                .AddTo(closeDisposable);
            
            // Button presses go through PerformDebouncingTask instead of calling the async methods
            // directly, and the subscription lives as long as closeDisposable.
            AddOneItemToCartCommand
                .PerformDebouncingTask(AddOneItemToCartAsync)
                .Subscribe()
                .AddTo(closeDisposable);
            
            RemoveOneItemFromCartCommand
                .PerformDebouncingTask(RemoveOneItemFromCartAsync)
                .Subscribe()
                .AddTo(closeDisposable);
            
            // StartWith emits the current items at once, so OnCartChanged also runs during
            // construction and not only on later changes.
            _cart.CartChanged
                .StartWith(_cart.Items)
                .Subscribe(_ => OnCartChanged())
                .AddTo(closeDisposable);
            
            // The assignments below run in dependency order: IsOutOfStock reads
            // IsQtyControlsVisible and IsAvailableInShops, and SetupProductBadgesVisibility reads
            // all three, so reordering them would use unset false values.
            IsQtyControlsVisible = (Product.Stock?.Qty ?? 0) > 0;
            
            IsAvailableInShops = Product.Stock?.Shops?.Count > 0;
            // Picks the singular word when the count ends in 1 but not in 11: 1 and 21 take the
            // singular, 11 and 5 the plural. With no shop list the count prints as empty text.
            AvailableInShopText = $"Есть в {Product.Stock?.Shops?.Count} " +
                                  (Product.Stock?.Shops?.Count % 10 == 1 && Product.Stock?.Shops?.Count % 100 != 11 ? "магазине" : "магазинах");
            Code = ProductOffer.Code ?? string.Empty;
            // True only for a product with no stock quantity that shops still list, and only once
            // a receiving method has been chosen.
            IsOutOfStock = !IsQtyControlsVisible && IsAvailableInShops && !ReceivingMethodNotSelected;
            
            SetupProductBadgesVisibility();
        }
        
        /// <summary>
        /// Builds badges in priority order (discount, cashback, new, stamps) and keeps the first
        /// BadgesLimit of them; with a sale, plain cashback and stamps, the result is Discount and
        /// Cashback and the stamps badge is dropped.
        /// </summary>
        private void SetupProductBadgesVisibility() {
            var visibleBadges = new List<ProductBadge>();
            
            // The discount and plain cashback badges need stock or an unselected receiving method;
            // the delayed cashback badge is added regardless of stock.
            if (IsSaleActive) {
                if (IsQtyControlsVisible || ReceivingMethodNotSelected)
                    visibleBadges.Add(ProductBadge.Discount);
            }

            if (Product.Cashback?.IsDelayed ?? false) {
                visibleBadges.Add(ProductBadge.DelayedCashback);
            }
            else if (Product.Cashback != null) {
                if (IsQtyControlsVisible || ReceivingMethodNotSelected)
                    visibleBadges.Add(ProductBadge.Cashback);
            }
            
            if (ProductOffer.IsNew == true) {
                // The new-product badge is skipped only when a sale and cashback are both present;
                // either alone still allows it.
                if (!IsSaleActive || !IsCashbackAvailable)
                    if (IsQtyControlsVisible || ReceivingMethodNotSelected)
                        visibleBadges.Add(ProductBadge.NewProduct);
            }
            
            // Stamps appear only when the admin config enables them for this user and the product
            // carries a positive stamp count.
            if (_adminContext.AppConfig?.StampsConfig?.ShowStampsToCurrentUser == true) {
                if (Product.Collectible?.Stamps > 0)
                    visibleBadges.Add(ProductBadge.Stamps);
            }
            
            // Setting a new list always raises PropertyChanged, because List equality is by
            // reference.
            VisibleBadges = visibleBadges.Take(BadgesLimit).ToList();
        }

        
        public FavoritesButtonViewModel FavoritesButtonViewModel { get; }
        public Product Product { get; }
        
        public List<string> Breadcrumbs {
            get => _breadcrumbs;
            set {
                // Equals on lists compares references, so assigning an equal but distinct list
                // still notifies.
                if (Equals(Breadcrumbs, value)) return;
                _breadcrumbs = value;
                RaisePropertyChanged();
            }
        }
        
        public List<ProductBadge> VisibleBadges {
            get => _visibleBadges;
            private set {
                if (Equals(VisibleBadges, value)) return;
                _visibleBadges = value;
                RaisePropertyChanged();
            }
        }
        
        public string Name => Product.Name ?? Product.Title;
        /// <summary>
        /// Both a discount and an old price are needed; either alone counts as no sale.
        /// </summary>
        public bool IsSaleActive => Product.Discount != null && Product.OldPrice != null;
        public bool IsLoyaltyProgramSale => IsSaleActive && Product.Discount?.IsLoyaltyProgramDiscount == true;
        public bool IsNPlusOneBadgeSmall { get; }
        public string NPlusOneText { get; }

        public string Price => CalculatePrice();
        /// <summary>
        /// Hidden only when the product has no stock, a receiving method is selected and shops do
        /// not list it either.
        /// </summary>
        public bool IsPriceAndActionsVisible => IsQtyControlsVisible || ReceivingMethodNotSelected || IsOutOfStock;

        public bool HasRating => Product.Rate != null && Product.Rate.ReviewsCount > 0;
        /// <summary>
        /// The "0.#" format drops a trailing zero: 4.0 shows as "4" and 4.5 as "4.5".
        /// </summary>
        public string Rating => !HasRating ? "Нет отзывов" : $"{Product.Rate?.Rating:0.#}";
        public string ReviewsCount => $"{Product.Rate?.ReviewsCount}";
        public string Code { get; }

        public bool IsCashbackAvailable => Product.Cashback != null;
        public string CashbackAmount => $"{Product.Cashback?.Amount}%";
        public string StampsAmount => $"+{Product.Collectible?.Stamps ?? 0}";
        /// <summary>
        /// Private, yet its change is still raised from the ItemsInCartCount setter alongside
        /// SubTotalPrice, which formats it as currency with two decimals.
        /// </summary>
        private double TotalPrice => ProductOffer.Price * ItemsInCartCount;
        public double BasketStep => Product.BasketStep;

        public string SubTotalPrice => $"{TotalPrice:C2}";
        /// <summary>
        /// True only when a price exists and it carries a unit type.
        /// </summary>
        public bool IsUnitTypeShownAtRecomendations => Product.Price is { } ? Product.Price.UnitType != null : false;
        public string ItemsInCartCountPresentation => ItemsInCartCount.FromProductToQty(Product.Price?.UnitType ?? ProductUnitType.Unit);

        public string QuantityAlias => Product.Price?.UnitType.QuantityAliasExtended() ?? ProductUnitType.Unit.QuantityAliasExtended();
        public string PerUnitAlias => "Цена за " + (Product.Price?.UnitType ?? ProductUnitType.Unit).ToPerUnitString();

        public string OldPrice => $"{Product.OldPrice?.Value:F2}";
        public string DiscountValuePercent => Product.Discount == null ? string.Empty : $"-{Product.Discount.ValueInPercent}%";
        public string DiscountValue => Product.Discount == null ? string.Empty : $"-{Product.Discount.ValueInPercent}";
        /// <summary>
        /// The "/" in the custom format is the culture's date separator, so the output can differ
        /// from a literal slash.
        /// </summary>
        public string DiscountEndDate => Product.Discount == null ? string.Empty : $"до {Product.Discount.EndDate.ToString("dd/MM")}";
        public string ByLoyaltyProgramText => "по карте Ашан";
        /// <summary>
        /// Prefers the product image id, falls back to the first media entry, and yields an empty
        /// string when BuildLink returns null.
        /// </summary>
        public string ImageUrl => _ecomImageLinkProvider.BuildLink(Product.Image?.Id ?? Product.Media?.FirstOrDefault()) ?? "";

        /// <summary>
        /// Количество товара в корзине вычисляется и инициируется в конрукторе и в <see cref="OnItemCountChanged"/>.
        /// </summary>
        public double ItemsInCartCount {
            get => _itemsInCartCount;
            private set {
                // Exact double comparison: only a real change notifies, and then the setter raises
                // every property computed from the count, including ProductOffer, which is rebuilt
                // from it.
                if (_itemsInCartCount == value) return;
                _itemsInCartCount = value;
                
                RaisePropertyChanged(nameof(TotalPrice));
                RaisePropertyChanged(nameof(SubTotalPrice));
                RaisePropertyChanged(nameof(ItemsInCartCountPresentation));
                RaisePropertyChanged(nameof(CanRemove));
                RaisePropertyChanged(nameof(ItemsInCartCountText));
                RaisePropertyChanged(nameof(ProductOffer));
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Asks the cart on every read; OnItemCountChanged raises it after each cart item event so
        /// bindings requery.
        /// </summary>
        public bool CanAdd => _cart.CanBeAdded(Product.Id);
        public bool CanRemove => ItemsInCartCount > 0;

        public UICommand AddOneItemToCartCommand { get; } = new UICommand();
        public UICommand RemoveOneItemFromCartCommand { get; } = new UICommand();
        
        public string ItemsInCartCountText => 
            ItemsInCartCount.FromProductToQtyNumber(Product.Price?.UnitType ?? ProductUnitType.Unit);
        public bool IsChangeQtyVisible {
            get => _isChangeQtyVisible;
            private set {
                if (_isChangeQtyVisible == value) return;
                _isChangeQtyVisible = value;
                RaisePropertyChanged();
            }
        }

        public bool IsOutOfStock {
            get => _isOutOfStock;
            private set {
                if (_isOutOfStock == value) return;
                _isOutOfStock = value;
                RaisePropertyChanged(nameof(IsPriceAndActionsVisible));
                RaisePropertyChanged();
            }
        }
        public bool IsQtyControlsVisible {
            get => _isQtyControlsVisible;
            private set {
                if (_isQtyControlsVisible == value) return;
                _isQtyControlsVisible = value;
                RaisePropertyChanged(nameof(IsPriceAndActionsVisible));
                RaisePropertyChanged();
            }
        }
        
        public bool ReceivingMethodNotSelected => _ecomContext.ReceivingMethodNotSelected;
        
        public bool IsAvailableInShops {
            get => _isAvailableInShops;
            private set {
                if (_isAvailableInShops == value) return;
                _isAvailableInShops = value;
                RaisePropertyChanged();
            }
        }

        public string OutOfStockText => "Нет в наличии";

        public string AvailableInShopText {
            get => _availableInShopText;
            private set {
                if (string.Equals(_availableInShopText, value, StringComparison.Ordinal)) return;
                _availableInShopText = value;
                RaisePropertyChanged();
            }
        }
        
        public string NewProductText => "новинка";
        
        public string QtyDialogTitle => "Количество товара";
        public string QtyDialogClose => "Закрыть";
        public string QtyDialogDone => "Готово";

        public string ManualInputQty {
            get => _manualInputQty;
            set {
                if (string.Equals(_manualInputQty, value, StringComparison.Ordinal)) return;
                _manualInputQty = value;
                RaisePropertyChanged();
            }
        }

        public AttributedText NoMoreGoods => new AttributedText("Товар закончился!");

        /// <summary>
        /// A new offer is built on each read from the current count with no selected modifications,
        /// so two reads give distinct objects.
        /// </summary>
        public ProductOffer ProductOffer => Product.CreateOffer(ItemsInCartCount, new List<SelectedModification>());

        public UICommand<AvailableShopsPopupViewModel.Parameter> OpenAvailableShopsCommand {
            get => _openAvailableShopsCommand;
            set {
                if (Equals(OpenAvailableShopsCommand, value)) return;
                _openAvailableShopsCommand = value;
                RaisePropertyChanged();
            }
        }

        
        /// <summary>
        /// The analytics view event fires before the authorization check, so it is sent even when
        /// the user is then sent to log in.
        /// </summary>
        public void AddToCart() {
            // analytics
            AppAnalytics.Digenetica.ViewProduct(Product, Breadcrumbs);
            
            if (!_userContext.Authorized) {
                // Login is started without awaiting and nothing is added; the user must press
                // again after signing in.
                _loginManager.LoginAsync(displayOnboardings: false);
                return;
            }

            // A product already in the cart shows the quantity controls instead of adding more;
            // adding happens only from a count of zero here.
            if (ItemsInCartCount > 0) {
                OnChangeQtySetVisible();
            }
            else {
                AddOneItemToCartAsync().SafeFireAndForget();   
            }
        }
        
        public void ProductWasViewed() {
            _ecomTracker.ViewProductCellInListing(Product);
        }
        
        public void OnQtyEnteredManually(ProductItemViewModel itemViewModel, string newQtyWithAlias) 
            => _showQtyDialog.OnQtyEnteredManually(itemViewModel, newQtyWithAlias);

        public async Task OnChangeQtyDoneButtonClick(ProductItemViewModel cartItemViewModel) 
            => await _showQtyDialog.OnChangeQtyDoneButtonClick(cartItemViewModel);

        /// <summary>
        /// Returns false when nothing was added: a stock-limit error, a failed check, or a region
        /// where every product was removed; true after any path that adds to the basket.
        /// </summary>
        protected virtual async Task<bool> AddOneItemToCartAsync() {
            // The changing flag surrounds only the availability check, not the later dialogs or
            // basket writes.
            _cart.MarkItemIsChanging(Product, true);
            var check = await _checkUseCase.CheckCartAsync(ProductOffer);
            _cart.MarkItemIsChanging(Product, false);

            if (check.Error is StockQtyLimitException) {
                return false;
            }
            
            // Reached for every result except a stock-limit error, so earlier cart errors are
            // cleared before this one is handled.
            _cart.ClearErrorsSafe();
                    
            // On error this Fold shows the message and returns null, and the method then ends
            // before the modifications Fold without adding anything.
            var deletedContentVisitor = check.Fold(
                v => v.DeletedContent,
                e => {
                    _ = _modificationsDialogService.ShowMessage(e.Message, "Нельзя осуществить заказ", "ОК");
                    return null;
                });
                    
            if (deletedContentVisitor != null) {
                if (deletedContentVisitor.AllProductsRemoved) {
                    _ = _modificationsDialogService.ShowMessage("Возможно, ограничено наличие для данного региона.", "Увы, товара нет в наличии", "ОК");
                    return false;
                }

                // The dialog returns which products to delete and which were changed; deletions
                // are applied before the re-checked product is added.
                var selectedProducts = await _modificationsDialogService.Show(deletedContentVisitor.Products);
                                        
                foreach (var selectedProduct in selectedProducts.DeletedProducts) {
                    _cart.RemoveItem(selectedProduct.ProductId);
                }

                var selectedModifications = _modificationsDialogService
                    .CreateModificationsCollection(selectedProducts.ChangedProducts);

                // Adds the product returned by the check, using the quantity of an offer built
                // from the current count.
                await _cart.AddToBasket(ProductOffer.FromProduct(check.Value.Product, ProductOffer.Qty, selectedModifications));
                                        
                if (selectedProducts.ChangedProducts.Any()) {
                    _ = _modificationsDialogService.ShowMessage("Количество некоторых товаров было изменено для выполнения условий покупки", "Некоторые товары были изменены", "ОК");
                }

                return true;
            }
            
            // Stops here after the error message from the first Fold, so the second Fold below
            // never shows the same message twice.
            if (check.Error != null) {
                return false;
            }
            
            var modificationsVisitor = check.Fold(
                v => v.Modifications,
                e => {
                    _ = _modificationsDialogService.ShowMessage(e.Message, "Нельзя осуществить заказ", "ОК");
                    return null;
                });
                    
            if (modificationsVisitor != null) {
                var selectedModifications = await _modificationsDialogService.Show(modificationsVisitor.Items);
                // Adds one basket step to the current count, e.g. a count of 2 with step 1 gives
                // 3, using the product from the check.
                var newOffer = ProductOffer.FromProduct(check.Value.Product, ItemsInCartCount + ProductOffer.BasketStep, selectedModifications);
                                        
                await _cart.AddToBasket(newOffer);
                                        
                if (modificationsVisitor.QtyChanged) {
                    _ = _modificationsDialogService.ShowMessage("Количество некоторых товаров было изменено для выполнения условий покупки", "Некоторые товары были изменены", "ОК");
                }

                return true;
            }
            
            // No deleted content and no modifications: the offer built from the current count goes
            // to the basket unchanged.
            await _cart.AddToBasket(ProductOffer);
            return true;
        }

        private async Task RemoveOneItemFromCartAsync() {
            // Only the first cart line with this Id is used, even for a product split into several
            // modification lines.
            var productOffer = _cart.Items.FirstOrDefault(i => i.Id == Product.Id);

            if (productOffer != null) {
                IsChangeQtyVisible = false;
                
                // Compares against the line's step: with step 0.5, a count of 1.5 is decremented,
                // while 0.5 removes the line entirely.
                if (ItemsInCartCount > productOffer.BasketStep) {
                    await _cart.DecrementItemQty(productOffer, Product.BasketStep);
                }
                else {
                    await _cart.RemoveItem(productOffer);
                    // The count is zeroed locally right after removal instead of waiting for a
                    // cart event to report it.
                    ItemsInCartCount = 0;
                }
            }
        }

        private void OnItemCountChanged(ProductOffer productOffer) {
            // update quantity if item with offers is changed
            if (productOffer.Id == Product.Id) {
                // Offers with selected modifications can be one of several lines, so all lines
                // with this Id are summed; otherwise the event's own Qty is the full count.
                ItemsInCartCount = productOffer.SelectedModifications.Any()
                    ? _cart.Items.Where(c => c.Id == productOffer.Id).Sum(c => c.Qty)
                    : productOffer.Qty;
            }
            
            // Raised for every product's event, not only this one, because CanAdd depends on
            // cart-wide state.
            RaisePropertyChanged(nameof(CanAdd));
        }

        private void OnCartChanged() {
            // set qty = 0 if item was remove due to changes from parallel device
            if (_cart.Items.All(i => i.Id != Product.Id))
                ItemsInCartCount = 0;
        }

        /// <summary>
        /// Each call cancels the previous timer, so repeated taps keep the controls open for three
        /// seconds after the last one.
        /// </summary>
        private void OnChangeQtySetVisible() {
            IsChangeQtyVisible = true;
            
            _changeQtyTimerToken?.Cancel();
            _changeQtyTimerToken = new CancellationTokenSource();
            
            OnChangeQtySetVisibleAsync(_changeQtyTimerToken.Token).SafeFireAndForget();
        }

        private async Task OnChangeQtySetVisibleAsync(CancellationToken token) {
            // The token is not passed to Delay, so the wait always runs its full three seconds;
            // cancellation is checked only afterwards, letting a superseded timer return without
            // hiding the controls.
            await Task.Delay(3000);
            
            if (token.IsCancellationRequested)
                return;
            
            IsChangeQtyVisible = false;
        }

        /// <summary>
        /// With a receiving method selected: stock gives the plain price (1 when it is null),
        /// otherwise PriceFrom prefixed with "от", otherwise the base price prefixed with "от" when
        /// shops list it, else empty text. Without one: no PriceFrom gives the plain price; exactly
        /// two shops give a bare PriceFrom, any other count gives it prefixed with "от". All
        /// amounts use the culture's currency format with two decimals.
        /// </summary>
        private string CalculatePrice() {
            if (!_ecomContext.ReceivingMethodNotSelected) {
                if (!(Product.Stock?.Qty > 0)) {
                    if (!(Product.Stock?.PriceFrom != null)) {
                        if (!(Product.Stock?.Shops?.Any() ?? false))
                            return "";
                        
                        return $"от {Product.Price?.Value:C2}";
                    }
                    return $"от {Product.Stock?.PriceFrom:C2}";
                }
                return $"{Product?.Price?.Value ?? 1:C2}";
            }
            if (_ecomContext.ReceivingMethodNotSelected && Product.Stock?.PriceFrom == null)
                return $"{Product?.Price?.Value ?? 1:C2}";
            
            return Product.Stock?.Shops?.Count == 2 
                ? $"{Product.Stock?.PriceFrom:C2}" 
                : $"от {Product.Stock?.PriceFrom:C2}";
        }
    }
}
