/*
 * Backs the shopping cart screen. It mirrors the shared cart model into three row lists, computes
 * price, discount, weight and delivery figures, and decides whether checkout is allowed and what
 * the receive-method progress bar shows. Start wires the subscriptions: cart changes run
 * OnCartChanged, while address, store and receive-method changes trigger UpdateStore, which
 * refreshes the store, reloads the cart through UpdateCartState and then derives receive mode,
 * address validity and limits. Many private value properties share state through their setters,
 * and each setter raises change notices for the displayed properties that read it. OnResumed hooks
 * remote cart changes to a delayed silent reload, and the empty state pulls recommendations,
 * favorites and the last completed order.
 */
namespace Lanmerio.Common.Ecom.Cart.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reactive;
    using System.Reactive.Linq;
    using System.Reactive.Subjects;
    using System.Threading;
    using System.Threading.Tasks;
    using AsyncAwaitBestPractices;
    using Lanmerio.Common.AdminTool;
    using Lanmerio.Common.Analytics;
    using Lanmerio.Common.Analytics.AppCenter;
    using Lanmerio.Common.Base;
    using Lanmerio.Common.Base.Errors;
    using Lanmerio.Common.Base.Errors.Domain;
    using Lanmerio.Common.Common;
    using Lanmerio.Common.Common.Binding;
    using Lanmerio.Common.Ecom.Address;
    using Lanmerio.Common.Ecom.AddressStoreSelection;
    using Lanmerio.Common.Ecom.Address.Models;
    using Lanmerio.Common.Ecom.AddressStoreSelection.ViewModels;
    using Lanmerio.Common.Ecom.Cart.Managers;
    using Lanmerio.Common.Ecom.ProducModels;
    using Lanmerio.Common.Ecom.Products.ViewModels;
    using Lanmerio.Common.Extensions;
    using Lanmerio.Common.Helpers;
    using Lanmerio.Common.InfoPages;
    using Lanmerio.Common.Logs;
    using Lanmerio.Common.Profile;
    using Lanmerio.Common.Profile.Orders;
    using Lanmerio.Common.Profile.Orders.Enums;
    using Lanmerio.Common.Profile.Orders.Models;
    using Lanmerio.Common.Profile.Orders.Services;
    using Lanmerio.Common.Recommendations;
    using Lanmerio.Common.Recommendations.Models;
    using Lanmerio.Common.Recommendations.ViewModels;

    using CSharpFunctionalExtensions;

    using EBind;

    using ObservableLinq;

    using Xamarin.Essentials;

    /// <summary>
    /// Subscriptions made in the constructor and in Start are added to CloseDisposable and live as
    /// long as the screen. The one made in OnResumed is added to PauseDisposable, so it is removed
    /// on each pause and added again on the next resume.
    /// </summary>
    public sealed class CartScreenViewModel : ScreenViewModel
    {
        /// <summary>
        /// Cart model shared with the rest of the app. The local item totals and the row lists are
        /// recomputed from its Items, ItemsUnavailable and Discounts, while weight and delivery
        /// figures come from the server results of its Update call.
        /// </summary>
        private readonly Cart cart;
        private readonly IEcomContext ecomContext;
        private readonly IAdminContext adminContext;
        private readonly DefaultErrorTranslator errorTranslator;
        private readonly ManualQtyHandler manualQtyHandler;
        private readonly ILogService logService;
        private readonly IStoreService storeService;
        private readonly RemoteCartService remoteCartService;
        private readonly Favorites _favorites;
        private readonly IOrdersService _ordersService;
        private readonly IDataBroker dataBroker;
        private readonly IRecommendationService recommendationService;
        /// <summary>
        /// Builds one row view per offer. RefreshItems calls it again for every offer on each cart
        /// change, so rows are rebuilt rather than patched, except for quantity updates done by
        /// OnItemCountChanged.
        /// </summary>
        private readonly Func<ProductOffer, CartItemViewModel> itemFactory;
        private readonly Func<ProductOffer, CartItemUnavailableViewModel> unavailableItemFactory;

        // Cart update requests counter
        // At each update request we keep its id in a temporary variable to ignore responses from previous update requests
        private volatile int _cartUpdateRequestId = default;

        /// <summary>
        /// Receives every collaborator from the caller. The receive-method element is made by a
        /// factory that is passed this screen, and the two recommendation views arrive already
        /// built.
        /// </summary>
        public CartScreenViewModel(
            Cart cart,
            IEcomContext ecomContext,
            IAdminContext adminContext,
            DefaultErrorTranslator errorTranslator,
            ILogService logService,
            IStoreService storeService,
            ManualQtyHandler manualQtyHandler,
            IRecommendationService recommendationService,
            IDataBroker dataBroker,
            RecommendationsViewModel recommendations,
            RecommendationsViewModel emptyRecommendations,
            Func<ProductOffer, CartItemViewModel> itemFactory,
            Func<ProductOffer, CartItemUnavailableViewModel> unavailableItemFactory,
            RemoteCartService remoteCartService,
            Func<ScreenViewModel, ReceiveMethodSelectElementViewModel> receiveMethodVMFactory,
            Favorites favorites,
            IOrdersService ordersService)
        {
            this.cart = cart;
            this.ecomContext = ecomContext;
            this.adminContext = adminContext;
            this.errorTranslator = errorTranslator;
            this.logService = logService;
            this.storeService = storeService;
            this.manualQtyHandler = manualQtyHandler;
            this.recommendationService = recommendationService;
            this.itemFactory = itemFactory;
            this.unavailableItemFactory = unavailableItemFactory;
            this.remoteCartService = remoteCartService;
            this._favorites = favorites;
            this._ordersService = ordersService;
            this.dataBroker = dataBroker;

            // Both recommendation views are tied to CloseDisposable, so they are disposed together
            // with this screen, not on pause.
            Recommendations = recommendations.AddTo(CloseDisposable);
            EmptyRecommendations = emptyRecommendations.AddTo(CloseDisposable);
            // The receive-method element is registered among the screen's child elements and kept
            // in ReceiveMethodViewModel, so the screen can relay its state and commands below.
            ElementViewModels.Add(ReceiveMethodViewModel = receiveMethodVMFactory(this));

            // Any GlobalState other than Default puts the whole screen into Error. A return to
            // Default sets Default, which also replaces whatever state the screen was in before.
            ReceiveMethodViewModel
                .OnPropertyChanges(x => x.GlobalState)
                .Subscribe(
                    state =>
                    {
                        State = state == ReceiveMethodSelectElementViewModel.GlobalVisualState.Default
                            ? VisualState.Default
                            : VisualState.Error;
                    })
                .AddTo(CloseDisposable);

            // Initial label taken from the receiving method at construction. Unlike the matching
            // switch in UpdateStore, this one throws for any value not listed, so a new
            // ReceivingMethod member must be added here as well.
            string receiveMethodText = this.ecomContext.ReceivingMethod switch
            {
                ReceivingMethod.ExpressDelivery => "Экспресс-доставка",
                ReceivingMethod.RegionDefault => "Доставка",
                ReceivingMethod.Delivery => "Доставка",
                ReceivingMethod.Pickup => "Самовывоз",
                ReceivingMethod.CarPickup => "Авто",
                _ => throw new NotImplementedException()
            };
            ReceivingMethodPriceText = receiveMethodText ?? "";

            // Relays the element's address-selection request through PerformDebouncingTask to this
            // screen's OpenAddressCheckCommand, passing the same parameter on.
            ReceiveMethodViewModel
                .OpenAddressSelectionCommand
                .PerformDebouncingTask(
                    p =>
                    {
                        OpenAddressCheckCommand.Trigger(p);
                        return Task.CompletedTask;
                    })
                .Subscribe()
                .AddTo(CloseDisposable);
            // Adult items go to ItemsReserved and all other items go to Items. Both lists start
            // from the cart as it is at construction, and RefreshItems rebuilds them after each
            // cart change.
            Items = new ObservableRangeCollection<CartItemViewModel>(
                cart.Items.Where(item => !item.IsAdult).Select(p => itemFactory(p).AddTo(CloseDisposable)));
            ItemsReserved = new ObservableRangeCollection<CartItemViewModel>(
                cart.Items.Where(item => item.IsAdult).Select(p => itemFactory(p).AddTo(CloseDisposable)));
            // Unavailable rows are built without AddTo(CloseDisposable), unlike the available
            // rows.
            ItemsUnavailable = new ObservableRangeCollection<CartItemUnavailableViewModel>(
                cart.ItemsUnavailable.Select(unavailableItemFactory));

            DiscountItems = new ObservableRangeCollection<DiscountItemViewModel>();

            // StoreMinPriceValue is read from the active store on each access and has no setter.
            // Its dependents therefore learn of changes only through explicit raises like this
            // one, and the same raise is repeated in OnCartChanged and UpdateStore.
            RaisePropertyChanged(nameof(StoreMinPriceValue));

            // OnResumed pushes into _sendAnalytics on every resume. Debounce(5000) collapses a
            // burst of pushes into a single report, which uses the totals and items as they are at
            // the moment it fires.
            _sendAnalytics.Debounce(5000).PerformDebouncingTask(_ =>
            {
                AppAnalytics.Ecom.OnResumedCartScreen(TotalPriceValue, TotalOrderPriceValue, cart.CartId, cart.Items.ToList());
                return Task.CompletedTask;
            }).Subscribe().AddTo(CloseDisposable);
        }

        public string EmptyCartTitle => "Корзина";
        public string GoToCatalogButtonText => "Перейти в каталог";
        public string GoToFavoritesButtonText => "В избранное";
        public string RetryLastOrderButtonText => "Повторить прошлый заказ?";

        /// <summary>
        /// State drives the screen layout. Its setter also notifies IsClearButtonVisible and
        /// GoToCheckoutCommand, because both of them read State.
        /// </summary>
        public VisualState State
        {
            get => _state;
            private set
            {
                if (_state == value)
                {
                    return;
                }

                _state = value;
                RaisePropertyChanged(nameof(IsClearButtonVisible));
                RaisePropertyChanged(nameof(GoToCheckoutCommand));
                RaisePropertyChanged(nameof(State));
            }
        }

        /// <summary>
        /// Error texts are compared case-insensitively, so a new value that differs only in letter
        /// case is dropped and raises no notice. Every string property below that uses this setter
        /// pattern behaves the same way.
        /// </summary>
        public string ErrorTitle
        {
            get => _errorTitle;
            private set
            {
                if (string.Equals(_errorTitle, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                _errorTitle = value;
                RaisePropertyChanged(nameof(ErrorTitle));
            }
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            private set
            {
                if (string.Equals(_errorMessage, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                _errorMessage = value;
                RaisePropertyChanged(nameof(ErrorMessage));
            }
        }

        public bool IsWarningVisible
        {
            get => _isWarningVisible;
            private set
            {
                if (_isWarningVisible == value)
                {
                    return;
                }

                _isWarningVisible = value;
                RaisePropertyChanged(nameof(IsWarningVisible));
            }
        }

        public bool IsFavoritesAvailable
        {
            get => _isFavoritesAvailable;
            private set
            {
                if (_isFavoritesAvailable == value)
                {
                    return;
                }

                _isFavoritesAvailable = value;
                RaisePropertyChanged(nameof(IsFavoritesAvailable));
            }
        }
        /// <summary>
        /// Derived from LastCompletedOrder, and the setter of LastCompletedOrder raises this name
        /// as well.
        /// </summary>
        public bool IsLastCompletedOrderAvailable => LastCompletedOrder != null;

        /// <summary>
        /// Compared with object Equals, so whether a newly fetched order counts as unchanged
        /// depends on how OrderListModel defines equality.
        /// </summary>
        public OrderListModel LastCompletedOrder
        {
            get => _lastCompletedOrder;
            private set
            {
                if (Equals(_lastCompletedOrder, value))
                {
                    return;
                }

                _lastCompletedOrder = value;
                RaisePropertyChanged(nameof(IsLastCompletedOrderAvailable));
                RaisePropertyChanged(nameof(LastCompletedOrder));
            }
        }

        public bool IsFreeDeliveryOverweight
        {
            get => _isFreeDeliveryOverweight;
            private set
            {
                if (_isFreeDeliveryOverweight == value)
                {
                    return;
                }

                _isFreeDeliveryOverweight = value;
                RaisePropertyChanged(nameof(IsFreeDeliveryOverweight));
            }
        }

        public bool IsOverweightWarningVisible
        {
            get => _isOverweightWarningVisible;
            private set
            {
                if (_isOverweightWarningVisible == value)
                {
                    return;
                }

                _isOverweightWarningVisible = value;
                RaisePropertyChanged(nameof(IsOverweightWarningVisible));
            }
        }

        /// <summary>
        /// A StoreMaxWeightValue of 0 means there is no weight limit. Example: 25 kg against a
        /// limit of 20 is invalid, while 25 kg against a limit of 0 is valid.
        /// </summary>
        public bool IsWeightValid => (TotalItemsWeightValue <= StoreMaxWeightValue) || (StoreMaxWeightValue == 0);

        /// <summary>
        /// The comparison is strict, so a total exactly equal to the store minimum does not count
        /// as enough.
        /// </summary>
        public bool PriceMoreThanMinStorePrice => TotalItemsPriceValue > StoreMinPriceValue;

        /// <summary>
        /// True when delivery is chosen, the item total is below the delivery minimum, and pickup
        /// or car pickup would already accept the cart. Example: delivery minimum 1500, pickup
        /// minimum 500 and total 800 at a store with pickup gives true. OnGoToCheckoutClick then
        /// offers pickup instead of going to checkout.
        /// </summary>
        public bool PickupHighlightAvailable =>
            ecomContext.ReceivingMethod == ReceivingMethod.Delivery
            && TotalItemsPriceValue < ecomContext.ActiveStore.MinCosts.GetMinCost(ecomContext.ReceivingMethod, cart.HasAdultProducts)
            && (PickupAvailable || CarPickupAvailable);

        /// <summary>
        /// Needs both store support and the pickup minimum for the cart's adult status. Reaching
        /// the minimum exactly is enough here, unlike in PriceMoreThanMinStorePrice.
        /// </summary>
        public bool PickupAvailable =>
            ecomContext.ActiveStore.HasStorePickUp
            && TotalItemsPriceValue >= ecomContext.ActiveStore.MinCosts.GetMinCost(ReceivingMethod.Pickup, cart.HasAdultProducts);

        public bool CarPickupAvailable =>
            ecomContext.ActiveStore.HasCarPickup
            && TotalItemsPriceValue >= ecomContext.ActiveStore.MinCosts.GetMinCost(ReceivingMethod.CarPickup, cart.HasAdultProducts);

        /// <summary>
        /// Strictly above the free-delivery threshold. UpdateStore sets that threshold per receive
        /// mode.
        /// </summary>
        public bool IsFreeDelivery => TotalItemsPriceValue > StoreFreeDeliveryPriceValue;

        public string OverweightWarningMessage => "Вес вашего заказа превышает максимальный.";

        /// <summary>
        /// Example: a limit of 20 and a weight of 23.456 give 20 kg, 23.46 kg and a surplus of 3.46
        /// kg. Subtracting the int limit from the decimal weight keeps the result decimal.
        /// </summary>
        public string OverweightWarningDescription => $"Максимальный вес заказа - {StoreMaxWeightValue:N0} кг\n"
                                                      + $"Вес вашего заказа - {TotalItemsWeightValue:N2} кг\n"
                                                      + $"\n"
                                                      + $"Уберите {TotalItemsWeightValue - StoreMaxWeightValue:N2} кг, чтобы оформить заказ";

        /// <summary>
        /// Rebuilt on each read from the cart's current unavailable count. The word ending comes
        /// from GetItemsUnavailableWarningMessage.
        /// </summary>
        public string NotAvailableWarningMessage => GetItemsUnavailableWarningMessage(cart.ItemsUnavailable.Count);

        public string NotAvailableWarningDescription => $"Перейти к отсутствующим товарам";

        public string WarningMessage
        {
            get => _warningMessage;
            private set
            {
                if (string.Equals(_warningMessage, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                _warningMessage = value;
                RaisePropertyChanged(nameof(WarningMessage));
            }
        }

        public string WarningDescription
        {
            get => _warningDescription;
            private set
            {
                if (string.Equals(_warningDescription, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                _warningDescription = value;
                RaisePropertyChanged(nameof(WarningDescription));
            }
        }

        public string EmptyTitle => "В вашей корзине пусто";

        /// <summary>
        /// Empty while the order is allowed. Otherwise an invalid weight picks the blocked text,
        /// and a valid weight shows the minimum amount. A cart blocked only by an invalid address
        /// therefore also gets the minimum-price text.
        /// </summary>
        public string OrderButtonTitle
        {
            get
            {
                if (!OrderEnabled)
                {
                    switch (IsWeightValid)
                    {
                        case false:
                            return "Заказ невозможен";
                        case true:
                            return $"Заказ от {StoreMinPriceValue} ₽";
                    }
                }

                return string.Empty;
            }
        }

        public string GoToCheckoutTitle => "Оформить заказ";

        /// <summary>
        /// The noun form comes from GrammarHelper.DeclineNoun, given the cart's total quantity and
        /// three word forms. The number shown is ItemCount, which OnCartChanged sets to null for an
        /// empty cart.
        /// </summary>
        public string CountAndWeightTitle
        {
            get
            {
                var word = GrammarHelper.DeclineNoun(cart.TotalItemsQty, new[] { "товар", "товара", "товаров" });
                return $"{ItemCount} {word} • {TotalItemsWeightValue:N2} кг";
            }
        }

        /// <summary>
        /// Checkout needs a valid weight, a valid address, and either a total above the store
        /// minimum or the pickup-highlight case. In the pickup-highlight case the click offers
        /// pickup rather than opening checkout.
        /// </summary>
        public bool OrderEnabled => IsWeightValid && (PriceMoreThanMinStorePrice || PickupHighlightAvailable) && IsAddressValid;

        public string MinFreeOrderSumText => "Платная доставка";

        /// <summary>
        /// Rounded up to whole units. Example: minimum 1000 and total 873.40 leave 126.60, shown as
        /// 127. A total past the minimum gives a negative figure.
        /// </summary>
        public string MinOrderSumText => $"Осталось добавить товаров на {Math.Ceiling(StoreMinPriceValue - TotalItemsPriceValue):F0} ₽";

        public string DeliveryHint => "Необходимо указать корректный адрес на главной странице";

        public string ItemCount
        {
            get => itemCount;
            private set
            {
                if (string.Equals(itemCount, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                itemCount = value;
                RaisePropertyChanged(nameof(CountAndWeightTitle));
                RaisePropertyChanged(nameof(ItemCount));
            }
        }

        /// <summary>
        /// Uses the same rounding as MinOrderSumText, measured against the free-delivery threshold.
        /// Example: threshold 3000 and total 2450.10 give 549.90, shown as 550.
        /// </summary>
        public string FreeDeliveryText => $"Добавьте товаров на {Math.Ceiling(StoreFreeDeliveryPriceValue - TotalItemsPriceValue):F0}₽ для доставки за 0₽";

        /// <summary>
        /// UpdateStore sets this from the store's support for the chosen mode. UpdateStore then
        /// forces it to false whenever no receive method is selected in the element.
        /// </summary>
        public bool IsAddressValid
        {
            get => isAddressValid;
            private set
            {
                if (isAddressValid == value)
                {
                    return;
                }

                isAddressValid = value;
                RaisePropertyChanged(nameof(OrderEnabled));
                RaisePropertyChanged(nameof(OrderButtonTitle));
                RaisePropertyChanged(nameof(IsAddressValid));
            }
        }

        public string ItemsUnavailableHeader => "Нет в наличии";
        public string FindReplacementText => "Найти замену";

        /// <summary>
        /// Counts the row collection, which RefreshItems replaces in a queued main-thread action,
        /// so it can trail the cart until that action has run.
        /// </summary>
        public bool HasUnavailableItems => ItemsUnavailable.Count > 0;

        public string DeleteItemText => "Удалить";

        public string TotalHeaderText => "Итого";

        public bool IsClearButtonVisible => State == VisualState.Default;

        public string ClearButtonText => "Очистить";

        public string ClearDialogTitle => "Очистить корзину";
        public string ClearDialogText => "Вы действительно хотите удалить товары?";

        public string DeleteItemDialogTitle => "Удалить товар";
        public string DeleteItemDialogText => "Вы точно хотите удалить товар?";
        public string ClearDialogPositiveText => "Да";
        public string ClearDialogNegativeText => "Нет";

        public bool IsAdultInCart
        {
            get => _isAdultInCart;
            private set
            {
                if (_isAdultInCart == value)
                {
                    return;
                }

                _isAdultInCart = value;
                RaisePropertyChanged(nameof(IsAdultInCart));
            }
        }
        public string AdultInCartText => "В составе заказа присутствуют позиции, требующие подтверждения совершеннолетнего возраста. Для получения необходим документ, удостоверяющий личность.";

        /// <summary>
        /// Hidden when there is no split between regular and reserved rows and there is no discount
        /// either.
        /// </summary>
        public bool ExpandableHidden => !CanExpand && !HasDiscount;

        /// <summary>
        /// Requires both row lists to be non-empty.
        /// </summary>
        public bool CanExpand => Items.Any() && ItemsReserved.Any();

        /// <summary>
        /// The setter is public. RefreshCanExpandState resets the value to false when expansion is
        /// impossible, and OnSwitchIsExpanded toggles it only when expansion is possible.
        /// </summary>
        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                if (_isExpanded == value)
                {
                    return;
                }

                _isExpanded = value;
                RaisePropertyChanged(nameof(IsExpanded));
            }
        }

        public bool HasReplacements
        {
            get => hasReplacements;
            private set
            {
                if (hasReplacements == value)
                {
                    return;
                }

                hasReplacements = value;
                RaisePropertyChanged(nameof(HasReplacements));
            }
        }

        /// <summary>
        /// Only UpdateStore assigns this, so it can differ from ecomContext.ReceivingMethod until
        /// the next store update has finished.
        /// </summary>
        public ReceivingMethod ReceiveMode
        {
            get => _receiveMode;
            private set
            {
                if (_receiveMode == value)
                {
                    return;
                }

                _receiveMode = value;
                RaisePropertyChanged(nameof(ReceiveMethodLabel));
                RaisePropertyChanged(nameof(ReceiveMode));
            }
        }

        /// <summary>
        /// Recomputed from ReceiveMode. The ReceiveMode setter raises this name as well.
        /// </summary>
        public string ReceiveMethodLabel => ReceiveMethodConverter.FromReceiveModeToString(ReceiveMode);

        public string ReceiveAddress
        {
            get => _receiveAddress;
            private set
            {
                if (string.Equals(_receiveAddress, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                _receiveAddress = value;
                RaisePropertyChanged(nameof(ReceiveAddress));
            }
        }

        /// <summary>
        /// Shown only for delivery methods, and only while the server reported a non-zero
        /// DeliveryOverPriceSummary.
        /// </summary>
        public bool IsDeliveryInfoVisible => ecomContext.ReceivingMethod.IsDelivery() && DeliveryOverPriceSummary != decimal.Zero;

        public int ReceiveMethodProgress
        {
            get => _receiveMethodProgress;
            private set
            {
                if (_receiveMethodProgress == value)
                {
                    return;
                }

                _receiveMethodProgress = value;
                RaisePropertyChanged(nameof(ReceiveMethodProgress));
            }
        }

        public string ReceiveMethodProgressText
        {
            get => _receiveMethodProgressText;
            private set
            {
                if (string.Equals(_receiveMethodProgressText, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                _receiveMethodProgressText = value;
                RaisePropertyChanged(nameof(ReceiveMethodProgressText));
            }
        }

        public string ReceiveMethodProgressDescription
        {
            get => _receiveMethodProgressDescription;
            private set
            {
                if (string.Equals(_receiveMethodProgressDescription, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                _receiveMethodProgressDescription = value;
                RaisePropertyChanged(nameof(ReceiveMethodProgressDescription));
            }
        }

        //ReceiveMethod progress bar right portion visibility
        public bool ReceiveMethodProgressTwoParts
        {
            get => _receiveMethodProgressTwoParts;
            private set
            {
                if (_receiveMethodProgressTwoParts == value)
                {
                    return;
                }

                _receiveMethodProgressTwoParts = value;
                RaisePropertyChanged(nameof(ReceiveMethodProgressTwoParts));
            }
        }

        /// <summary>
        /// Row lists bound by the view. In this class they are only replaced as a whole, by
        /// RefreshItems. Rows removed from Items or ItemsReserved are disposed by the subscriptions
        /// made in Start.
        /// </summary>
        public ObservableRangeCollection<CartItemViewModel> Items { get; }
        public ObservableRangeCollection<CartItemViewModel> ItemsReserved { get; }
        public ObservableRangeCollection<CartItemUnavailableViewModel> ItemsUnavailable { get; }
        /// <summary>
        /// Rebuilt from cart.Discounts whenever that collection changes. Each discount becomes one
        /// row, with its amount formatted as currency with a leading minus.
        /// </summary>
        public ObservableRangeCollection<DiscountItemViewModel> DiscountItems { get; }
        public bool HasDiscountItems => DiscountItems.Any();
        public string TotalItemsPriceText
        {
            get => _totalItemsPriceText;
            private set
            {
                if (string.Equals(_totalItemsPriceText, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                _totalItemsPriceText = value;
                RaisePropertyChanged(nameof(TotalItemsPriceText));
            }
        }

        public string TotalItemsWeightText
        {
            get => _totalItemsWeightText;
            private set
            {
                if (string.Equals(_totalItemsWeightText, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                _totalItemsWeightText = value;
                RaisePropertyChanged(nameof(TotalItemsWeightText));
            }
        }

        public string TotalItemsCountText
        {
            get => totalItemsCountText;
            private set
            {
                if (string.Equals(totalItemsCountText, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                totalItemsCountText = value;
                RaisePropertyChanged(nameof(TotalItemsCountText));
            }
        }

        /// <summary>
        /// Shows the pre-discount total in the current culture's currency format with two decimals.
        /// </summary>
        public string TotalItemsPrice => $"{TotalItemsPriceValueIgnoreDiscount:C2}";

        public string TotalItemsWeight => $"{TotalItemsWeightValue:F1} кг";

        public string ReceivingMethodPriceText
        {
            get => _receivingMethodPriceText;
            private set
            {
                if (string.Equals(_receivingMethodPriceText, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                _receivingMethodPriceText = value;
                RaisePropertyChanged(nameof(ReceivingMethodPriceText));
            }
        }

        public bool HasDiscount => TotalDiscountValue > decimal.Zero;

        /// <summary>
        /// Shows a discount of 40 as the currency amount with a leading minus.
        /// </summary>
        public string TotalDiscount => $"-{TotalDiscountValue:C2}";

        public string DeliveryPrice
        {
            get => _deliveryPrice;
            private set
            {
                if (string.Equals(_deliveryPrice, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                _deliveryPrice = value;
                RaisePropertyChanged(nameof(DeliveryPrice));
            }
        }

        public string TotalOrderPriceText
        {
            get => _totalOrderPriceText;
            private set
            {
                if (string.Equals(_totalOrderPriceText, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                _totalOrderPriceText = value;
                RaisePropertyChanged(nameof(TotalOrderPriceText));
            }
        }

        public string TotalOrderPrice => $"{TotalOrderPriceValue:C2}";

        public string TotalPriceText
        {
            get => _totalPriceText;
            private set
            {
                if (string.Equals(_totalPriceText, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                _totalPriceText = value;
                RaisePropertyChanged(nameof(TotalPriceText));
            }
        }

        public string TotalPrice => $"{TotalPriceValue:C2}";

        public string TotalInCartOrderPrice
        {
            get => $"{TotalCartItemsPriceValue:C2}";
        }

        public string TotalReservedOrderPrice
        {
            get => $"{TotalReservedItemsPriceValue:C2}";
        }

        public string ProgressCartTitle => "Проверяем наличие товаров...";
        public string TotalDiscountTitle => "Скидка";
        public string TotalInCartTitle => "Товары в заказе";
        public string TotalReservedTitle => "Резерв в магазине";

        /// <summary>
        /// Each read builds a new pipeline on _goToCheckoutCommand. A click reloads the cart for
        /// checkout, packs delivery weight data when there is a delivery charge, and emits the
        /// checkout parameter with the adult flag. The filter runs after the reload: a successful
        /// checkout reload leaves State at InProgress and passes, while a failed reload (Error) or
        /// an emptied cart (Empty) is dropped.
        /// </summary>
        public IObservable<CheckoutViewModel.Parameter> GoToCheckoutCommand
        {
            get
            {
                return this._goToCheckoutCommand
                    .PerformDebouncingTask(
                        async () =>
                        {
                            // With forCheckout the cart is fetched fresh, the tab bar is hidden,
                            // and State stays InProgress on success.
                            await UpdateCartState(forCheckout: true);

                            DeliveryWeightViewModel.Parameter info = null;
                            // Delivery info is passed only when the base or the extra delivery
                            // charge is non-zero. Otherwise checkout receives null for it.
                            if (DeliveryPriceSummary != decimal.Zero || DeliveryOverPriceSummary != decimal.Zero)
                            {
                                info = new DeliveryWeightViewModel.Parameter(
                                    DeliveryPriceSummary,
                                    DeliveryOverPriceSummary,
                                    ecomContext.ActiveStore.GetStandardWeightForDeliveryType(ecomContext.ReceivingMethod),
                                    ReceiveMode);
                            }

                            // The adult flag is read from the cart's items after the reload, not
                            // from the row lists.
                            return new CheckoutViewModel.Parameter(cart.Items.Any(item => item.IsAdult), info);
                        })
                    .Where(_ => State == VisualState.Default || State == VisualState.InProgress);
            }
        }

        /// <summary>
        /// Discounted item total. Its setter raises every displayed property computed from it, so a
        /// new computed property that reads this value must be added to this list, or it will not
        /// refresh.
        /// </summary>
        private decimal TotalItemsPriceValue
        {
            get => _totalItemsPriceValue;
            set
            {
                if (decimal.Equals(_totalItemsPriceValue, value))
                {
                    return;
                }

                _totalItemsPriceValue = value;
                RaisePropertyChanged(nameof(PriceMoreThanMinStorePrice));
                RaisePropertyChanged(nameof(OrderEnabled));
                RaisePropertyChanged(nameof(OrderButtonTitle));
                RaisePropertyChanged(nameof(PickupHighlightAvailable));
                RaisePropertyChanged(nameof(PickupAvailable));
                RaisePropertyChanged(nameof(CarPickupAvailable));
                RaisePropertyChanged(nameof(IsFreeDelivery));
                RaisePropertyChanged(nameof(MinOrderSumText));
                RaisePropertyChanged(nameof(FreeDeliveryText));
                RaisePropertyChanged(nameof(TotalItemsPriceValue));
            }
        }

        /// <summary>
        /// Item total at old prices where they exist. Together with the discount it drives the
        /// order total and the grand total, which is why its setter raises both of them.
        /// </summary>
        private decimal TotalItemsPriceValueIgnoreDiscount
        {
            get => _totalItemsPriceValueIgnoreDiscount;
            set
            {
                if (decimal.Equals(_totalItemsPriceValueIgnoreDiscount, value))
                {
                    return;
                }

                _totalItemsPriceValueIgnoreDiscount = value;
                RaisePropertyChanged(nameof(TotalItemsPrice));
                RaisePropertyChanged(nameof(TotalOrderPriceValue));
                RaisePropertyChanged(nameof(TotalOrderPrice));
                RaisePropertyChanged(nameof(TotalPriceValue));
                RaisePropertyChanged(nameof(TotalPrice));
                RaisePropertyChanged(nameof(TotalItemsPriceValueIgnoreDiscount));
            }
        }

        /// <summary>
        /// Summed per item from the offers' discounts. The setter also raises ExpandableHidden,
        /// because a discount on its own keeps the expandable block visible.
        /// </summary>
        private decimal TotalDiscountValue
        {
            get => _totalDiscountValue;
            set
            {
                if (decimal.Equals(_totalDiscountValue, value))
                {
                    return;
                }

                _totalDiscountValue = value;
                RaisePropertyChanged(nameof(HasDiscount));
                RaisePropertyChanged(nameof(ExpandableHidden));
                RaisePropertyChanged(nameof(TotalDiscount));
                RaisePropertyChanged(nameof(TotalOrderPriceValue));
                RaisePropertyChanged(nameof(TotalOrderPrice));
                RaisePropertyChanged(nameof(TotalPriceValue));
                RaisePropertyChanged(nameof(TotalPrice));
                RaisePropertyChanged(nameof(TotalDiscountValue));
            }
        }

        /// <summary>
        /// Comes from the server cart result, not from the local items. It feeds weight validity,
        /// the button text, the overweight text and the count-and-weight title.
        /// </summary>
        private decimal TotalItemsWeightValue
        {
            get => _totalItemsWeightValue;
            set
            {
                if (decimal.Equals(_totalItemsWeightValue, value))
                {
                    return;
                }

                _totalItemsWeightValue = value;
                RaisePropertyChanged(nameof(IsWeightValid));
                RaisePropertyChanged(nameof(OrderButtonTitle));
                RaisePropertyChanged(nameof(OrderEnabled));
                RaisePropertyChanged(nameof(OverweightWarningDescription));
                RaisePropertyChanged(nameof(CountAndWeightTitle));
                RaisePropertyChanged(nameof(TotalItemsWeight));
                RaisePropertyChanged(nameof(TotalItemsWeightValue));
            }
        }

        private decimal TotalReservedItemsPriceValue
        {
            get => _totalReservedItemsPriceValue;
            set
            {
                if (decimal.Equals(_totalReservedItemsPriceValue, value))
                {
                    return;
                }

                _totalReservedItemsPriceValue = value;
                RaisePropertyChanged(nameof(TotalReservedOrderPrice));
                RaisePropertyChanged(nameof(TotalReservedItemsPriceValue));
            }
        }

        private decimal TotalCartItemsPriceValue
        {
            get => _totalCartItemsPriceValue;
            set
            {
                if (decimal.Equals(_totalCartItemsPriceValue, value))
                {
                    return;
                }

                _totalCartItemsPriceValue = value;
                RaisePropertyChanged(nameof(TotalInCartOrderPrice));
                RaisePropertyChanged(nameof(TotalCartItemsPriceValue));
            }
        }

        /// <summary>
        /// Taken from cart.DeliveryTotalPrice in UpdateStore and used there only to decide whether
        /// the free label replaces the price text.
        /// </summary>
        private int StoreDeliveryPriceValue
        {
            get => _storeDeliveryPriceValue;
            set
            {
                if (_storeDeliveryPriceValue == value)
                {
                    return;
                }

                _storeDeliveryPriceValue = value;
                RaisePropertyChanged(nameof(StoreDeliveryPriceValue));
            }
        }

        /// <summary>
        /// Minimum order for the current receiving method and the cart's adult status, read live
        /// from the active store.
        /// </summary>
        private int StoreMinPriceValue => ecomContext.ActiveStore.MinCosts.GetMinCost(ecomContext.ReceivingMethod, cart.HasAdultProducts);

        /// <summary>
        /// Free-delivery threshold chosen in UpdateStore: the express threshold for express
        /// delivery, and the regular threshold for every other mode.
        /// </summary>
        private int StoreFreeDeliveryPriceValue
        {
            get => _storeFreeDeliveryPriceValue;
            set
            {
                if (_storeFreeDeliveryPriceValue == value)
                {
                    return;
                }

                _storeFreeDeliveryPriceValue = value;
                RaisePropertyChanged(nameof(IsFreeDelivery));
                RaisePropertyChanged(nameof(FreeDeliveryText));
                RaisePropertyChanged(nameof(StoreFreeDeliveryPriceValue));
            }
        }

        private int StoreMaxWeightValue
        {
            get => _storeMaxWeightValue;
            set
            {
                if (_storeMaxWeightValue == value)
                {
                    return;
                }

                _storeMaxWeightValue = value;
                RaisePropertyChanged(nameof(IsWeightValid));
                RaisePropertyChanged(nameof(OrderButtonTitle));
                RaisePropertyChanged(nameof(OrderEnabled));
                RaisePropertyChanged(nameof(OverweightWarningDescription));
                RaisePropertyChanged(nameof(StoreMaxWeightValue));
            }
        }

        /// <summary>
        /// Base delivery charge from the server. Together with DeliveryOverPriceSummary it decides
        /// whether delivery info is offered and whether the overweight state can apply.
        /// </summary>
        private decimal DeliveryPriceSummary
        {
            get => _deliveryPriceSummary;
            set
            {
                if (decimal.Equals(_deliveryPriceSummary, value))
                {
                    return;
                }

                _deliveryPriceSummary = value;
                RaisePropertyChanged(nameof(DeliveryPriceSummary));
            }
        }

        private decimal DeliveryOverPriceSummary
        {
            get => _deliveryOverPriceSummary;
            set
            {
                if (decimal.Equals(_deliveryOverPriceSummary, value))
                {
                    return;
                }

                _deliveryOverPriceSummary = value;
                RaisePropertyChanged(nameof(IsDeliveryInfoVisible));
                RaisePropertyChanged(nameof(DeliveryOverPriceSummary));
            }
        }

        /// <summary>
        /// Example: 200 at old prices minus a 40 discount gives 160. TotalPriceValue adds the
        /// delivery charge, so with 99 for delivery the total becomes 259.
        /// </summary>
        private decimal TotalOrderPriceValue => TotalItemsPriceValueIgnoreDiscount - TotalDiscountValue;

        private decimal TotalPriceValue => TotalItemsPriceValueIgnoreDiscount - TotalDiscountValue + CurrentDeliveryPriceValue;

        /// <summary>
        /// Integer delivery charge. UpdateCartState and UpdateCartStateSilent truncate the server's
        /// decimal value into it.
        /// </summary>
        private int CurrentDeliveryPriceValue
        {
            get => _currentDeliveryPriceValue;
            set
            {
                if (_currentDeliveryPriceValue == value)
                {
                    return;
                }

                _currentDeliveryPriceValue = value;
                RaisePropertyChanged(nameof(TotalPriceValue));
                RaisePropertyChanged(nameof(TotalPrice));
                RaisePropertyChanged(nameof(CurrentDeliveryPriceValue));
            }
        }

        public RecommendationsViewModel Recommendations { get; }

        public RecommendationsViewModel EmptyRecommendations { get; }

        public ReceiveMethodSelectElementViewModel ReceiveMethodViewModel { get; }

        /// <summary>
        /// Set from the active city's loyalty flag by ShowChangeInLoyaltyRegion at the end of each
        /// store update.
        /// </summary>
        public bool IsInLoyalty
        {
            get => _isInLoyalty;
            private set
            {
                if (_isInLoyalty == value)
                {
                    return;
                }

                _isInLoyalty = value;
                RaisePropertyChanged(nameof(IsDelayedCashbackTextVisible));
                RaisePropertyChanged(nameof(IsInLoyalty));
            }
        }

        /// <summary>
        /// True only when the app config is loaded and its stamps section marks stamps as shown to
        /// this user. A missing stamps section counts as false.
        /// </summary>
        private bool StampsEnabled => adminContext.AppConfigIsNotNull
                                   && adminContext.AppConfig.StampsConfig?.ShowStampsToCurrentUser == true;

        /// <summary>
        /// With stamps, two links fill {0} and {1}: the stamps rules, then the loyalty rules.
        /// Without stamps, a single loyalty link fills {0}.
        /// </summary>
        public LinkedText LoyaltyInformerText => StampsEnabled ? PointsAndStampsInformerText : PointsInformerText;

        private LinkedText PointsInformerText => new LinkedText(
            "За данный заказ вам будут начислены баллы согласно правилам {0}",
            "программы лояльности",
            ShowLoyaltyRules);

        private LinkedText PointsAndStampsInformerText => new LinkedText(
            "За данный заказ вам будут начислены баллы и {0} согласно правилам {1}",
            new[] { "марки", "программы лояльности" },
            new Action[] { ShowStampsRules, ShowLoyaltyRules });

        /// <summary>
        /// A new LinkedText is built on every read. Its link opens the loyalty policy page.
        /// </summary>
        public LinkedText DelayedCashbackText => new LinkedText(
            text: "Баллы за этот товар станут активны через 14 дней после покупки в соответствии с правилами программы лояльности",
            linkedText: "программы лояльности",
            link: () => OnLoyaltyPolicyCommand.Trigger(new InfoPageViewModel.Parameter(InfoType.LoyaltyPolicy)));

        /// <summary>
        /// Visible when some regular row carries the delayed-cashback badge and the active region
        /// is not in the loyalty program. Reserved rows are not checked.
        /// </summary>
        public bool IsDelayedCashbackTextVisible =>
            Items.Any(item => item.IsDelayedCashbackBadgeVisible)
            && IsInLoyalty == false
            && !string.IsNullOrEmpty(DelayedCashbackText.Text);

        /// <summary>
        /// Public setter. OnGoToCheckoutClick uses this id as the dictionary key for the action
        /// that selects pickup.
        /// </summary>
        public string SelfPickupHightlightViewId
        {
            get => _selfPickupHightlightViewId;
            set
            {
                if (string.Equals(_selfPickupHightlightViewId, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                _selfPickupHightlightViewId = value;
                RaisePropertyChanged(nameof(SelfPickupHightlightViewId));
            }
        }

        public string CarPickupHightlightViewId
        {
            get => _carPickupHightlightViewId;
            set
            {
                if (string.Equals(_carPickupHightlightViewId, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                _carPickupHightlightViewId = value;
                RaisePropertyChanged(nameof(CarPickupHightlightViewId));
            }
        }

        /// <summary>
        /// Each trigger carries the forceRefresh flag for UpdateStore. The flag is true for
        /// address, store and receiving-method changes, and false for resumes, receive-method list
        /// reloads and quantity changes in the Empty state.
        /// </summary>
        private readonly UICommandStruct<bool> _updateStoreSubject = new UICommandStruct<bool>();
        /// <summary>
        /// Only the final branch of OnGoToCheckoutClick pushes into this subject, which feeds the
        /// GoToCheckoutCommand pipeline.
        /// </summary>
        private readonly Subject<Unit> _goToCheckoutCommand = new Subject<Unit>();
        private readonly Subject<Unit> _clearCartCommand = new Subject<Unit>();
        /// <summary>
        /// Pushed on each resume. The constructor debounces it into one analytics report.
        /// </summary>
        private readonly Subject<Unit> _sendAnalytics = new Subject<Unit>();
        /// <summary>
        /// Retry button trigger. Start maps it to a plain, non-forced UpdateCartState.
        /// </summary>
        private readonly UICommand _retry = new UICommand();

        /// <summary>
        /// Starts in InProgress, so the screen shows loading until the first cart update has
        /// finished.
        /// </summary>
        private VisualState _state = VisualState.InProgress;
        private string _errorTitle = "Упс! Что-то пошло не так.";

        private string _errorMessage = "Небольшие технические проблемы,\nпопробуйте обновить экран.";

        public string QtyDialogTitle = "Количество товара";
        public string QtyDialogClose = "Закрыть";
        public string QtyDialogDone = "Готово";
        public readonly UICommand<ProductDetailsViewModel.Parameter> NavigateToProductDetailsCommand = new UICommand<ProductDetailsViewModel.Parameter>();
        public readonly UICommand GoToCatalogCommand = new UICommand();
        public UICommand GoToFavoritesCommand { get; } = new UICommand();
        public UICommand<OrderDetailsViewModel.Parameter> GoToOrderCommand { get; } = new UICommand<OrderDetailsViewModel.Parameter>();
        public UICommand<CartItemViewModel> ShowQtyDialogCommand = new UICommand<CartItemViewModel>();
        public readonly UICommand OpenClearCartDialogCommand = new UICommand();
        public UICommand<DeliveryWeightViewModel.Parameter> OpenDeliveryInfoCommand { get; } = new UICommand<DeliveryWeightViewModel.Parameter>();
        public UICommand<AddressViewModel.Parameter> OpenAddressCheckCommand { get; } = new UICommand<AddressViewModel.Parameter>();
        public UICommand<CartItemViewModel> OpenDeleteItemDialogCommand { get; } = new UICommand<CartItemViewModel>();
        public UICommand<CartItemViewModel> OnItemIncreaseCommand { get; } = new UICommand<CartItemViewModel>();
        public UICommand<CartItemViewModel> OnItemDecreaseCommand { get; } = new UICommand<CartItemViewModel>();
        public readonly UICommand<ProductsReplacementViewModel.Parameter> NavigateReplacementCommand = new UICommand<ProductsReplacementViewModel.Parameter>();
        public UICommand<BrokerToken> HighlightReceiveMethodsCommand { get; } = new UICommand<BrokerToken>();
        public readonly UICommand<InfoPageViewModel.Parameter> OnLoyaltyPolicyCommand = new UICommand<InfoPageViewModel.Parameter>();
        public readonly UICommand<InfoPageViewModel.Parameter> OnStampsPolicyCommand = new UICommand<InfoPageViewModel.Parameter>();

        private bool _isWarningVisible;

        private bool _isFavoritesAvailable;
        private OrderListModel _lastCompletedOrder;

        private bool _isFreeDeliveryOverweight;

        private bool _isOverweightWarningVisible;

        private bool _isAdultInCart;

        private bool _isExpanded;

        private bool hasReplacements;
        /// <summary>
        /// Replacements found for unavailable items. CheckUnavailableItems rebuilds the list, and
        /// GoToReplacements hands it to the replacement screen.
        /// </summary>
        private readonly List<ProductsReplacementViewModel.ReplacementData> _cachedReplacements = new List<ProductsReplacementViewModel.ReplacementData>(10);

        private ReceivingMethod _receiveMode;

        private string _receiveAddress = string.Empty;

        private int _receiveMethodProgress;

        private string _receiveMethodProgressText = string.Empty;

        private string _receiveMethodProgressDescription = string.Empty;

        private bool _receiveMethodProgressTwoParts;

        private string _totalItemsPriceText = "Товары";

        private string _totalItemsWeightText = "Вес заказа";

        private string totalItemsCountText = string.Empty;

        private string _receivingMethodPriceText = string.Empty;

        private string _deliveryPrice = string.Empty;

        private string _totalOrderPriceText = "Сумма заказа";

        private string _totalPriceText = "Общая стоимость";

        private bool isAddressValid;

        private decimal _totalItemsPriceValue;

        private decimal _totalItemsPriceValueIgnoreDiscount;

        private decimal _totalDiscountValue;

        private decimal _totalItemsWeightValue;

        private decimal _totalReservedItemsPriceValue;

        private decimal _totalCartItemsPriceValue;

        private int _storeDeliveryPriceValue;

        private int _storeFreeDeliveryPriceValue;

        private int _storeMaxWeightValue;

        private decimal _deliveryPriceSummary;

        private decimal _deliveryOverPriceSummary;

        private int _currentDeliveryPriceValue;

        private bool _isInLoyalty;

        private string _warningMessage = "";

        private string _warningDescription = "";

        private string itemCount = "";

        private string _selfPickupHightlightViewId = string.Empty;

        private string _carPickupHightlightViewId = string.Empty;

        /// <summary>
        /// Outside the modes IsDelivery accepts, only the minimum matters: below it the state is
        /// red, otherwise green. For delivery, free delivery is checked first and gives orange when
        /// overweight or green otherwise; then a total below the minimum gives red, and anything
        /// else gives orange. Example: delivery with minimum 1000, free delivery at 3000 and a
        /// total of 2000 gives OrangeIncreasePriceForFreeDelivery.
        /// </summary>
        public CartScreenViewModel.ProgressState GetProgressStatus()
        {
            if (!ReceiveMode.IsDelivery())
            {
                if (!PriceMoreThanMinStorePrice)
                {
                    return ProgressState.RedLessThanStoreMinPrice;
                }

                return ProgressState.GreenFreeDelivery;
            }

            if (IsFreeDelivery)
            {
                return IsFreeDeliveryOverweight ? ProgressState.OrangeOverweight : ProgressState.GreenFreeDelivery;
            }

            if (!PriceMoreThanMinStorePrice)
            {
                return ProgressState.RedLessThanStoreMinPrice;
            }

            return ProgressState.OrangeIncreasePriceForFreeDelivery;
        }

        /// <summary>
        /// The subscriptions that drive UpdateStore are wired after base.Start. Their StartWith
        /// calls make each of them fire once right away, so several store-update requests arrive
        /// together and pass through PerformSamplingTask.
        /// </summary>
        public override async Task Start()
        {
            State = VisualState.InProgress;

            await base.Start();

            // Row views removed from the list are disposed here. Only Remove actions that carry
            // old items reach this handler; other collection actions are not handled.
            Items.CollectionChangedAsObservable()
                .Where(x => x.Action == NotifyCollectionChangedAction.Remove && x.OldItems.IsNotNullOrEmpty())
                .Select(x => x.OldItems)
                .Subscribe(items =>
                {
                    foreach (var removedItem in items)
                    {
                        if (removedItem is IDisposable disposableItem)
                        {
                            disposableItem.Dispose();
                        }
                    }
                })
                .AddTo(CloseDisposable);

            ItemsReserved.CollectionChangedAsObservable()
                .Where(x => x.Action == NotifyCollectionChangedAction.Remove && x.OldItems.IsNotNullOrEmpty())
                .Select(x => x.OldItems)
                .Subscribe(items =>
                {
                    foreach (var removedItem in items)
                    {
                        if (removedItem is IDisposable disposableItem)
                        {
                            disposableItem.Dispose();
                        }
                    }
                })
                .AddTo(CloseDisposable);

            // Plus and minus taps run through PerformDebouncingTask rather than calling the cart
            // directly.
            OnItemIncreaseCommand.PerformDebouncingTask(OnItemIncrease).Subscribe().AddTo(CloseDisposable);
            OnItemDecreaseCommand.PerformDebouncingTask(OnItemDecrease).Subscribe().AddTo(CloseDisposable);

            _updateStoreSubject
                .PerformSamplingTask(UpdateStore)
                .Subscribe()
                .AddTo(CloseDisposable);
#pragma warning disable CA2000
            // StartWith makes OnCartChanged run once at start. Every later cart change is moved to
            // the main-thread scheduler before the totals and rows are recomputed.
            cart.CartChanged.StartWith(cart.Items).ObserveOn(Lanmerio.Common.Helpers.MainThread.Scheduler).Subscribe(_ => OnCartChanged()).AddTo(CloseDisposable);
#pragma warning restore CA2000

            // StartWith with an empty array fires once, so DiscountItems reflects cart.Discounts
            // immediately.
            cart.Discounts.CollectionChangedAsObservable().StartWith(Array.Empty<NotifyCollectionChangedEventArgs>())
                .Subscribe(_ =>
                {
                    DiscountItems.ReplaceRange(cart.Discounts.Select(d => new DiscountItemViewModel("• Акция", $"-{d.Value:C2}")));
                }).AddTo(CloseDisposable);

            _retry.PerformTask(OnRetry).Subscribe().AddTo(CloseDisposable);

            // Quantity changes of a single offer update the matching row in place instead of
            // rebuilding all rows.
            Observable.FromEvent<Action<ProductOffer>, ProductOffer>(
                    h => cart.ItemCountChanged += h,
                    h => cart.ItemCountChanged -= h)
                .Subscribe(OnItemCountChanged).AddTo(CloseDisposable);

            // DisposableDelegate adds the handler now and removes it when disposed. Setting an
            // address forces a store refresh.
            ecomContext.AfterAddressSet += new DisposableDelegate<Func<Task>>(
                    () =>
                    {
                        _updateStoreSubject.Trigger(true);
                        return Task.CompletedTask;
                    },
                    d => ecomContext.AfterAddressSet -= d)
                .AddTo(CloseDisposable);

            // Changes of ReceivingMethod and of ActiveStore each force a refresh, and StartWith
            // adds an immediate first run for each.
            ecomContext.OnPropertyChanges(x => x.ReceivingMethod)
                .StartWith(ecomContext.ReceivingMethod)
                .Subscribe(_ => _updateStoreSubject.Trigger(true))
                .AddTo(CloseDisposable);

            ecomContext.OnPropertyChanges(x => x.ActiveStore).StartWith(ecomContext.ActiveStore)
                .Subscribe(_ => _updateStoreSubject.Trigger(true)).AddTo(CloseDisposable);

            // Whether a receive method is chosen decides if the address is valid, so the store
            // view follows each load of the receive methods.
            ReceiveMethodSelectElementViewModel.ReceiveMethodsSelectUpdated
                .Subscribe(_ => _updateStoreSubject.Trigger(false)).AddTo(CloseDisposable);

            // Blank addresses are skipped, and the address line is copied only while a delivery
            // method is chosen. Pickup addresses are set by UpdateStore instead.
            ecomContext.OnPropertyChanges(x => x.DeliveryAddress).StartWith(ecomContext.DeliveryAddress)
                .Where(x => !string.IsNullOrWhiteSpace(x?.AddressLine))
                .Subscribe(x =>
                {
                    if (ecomContext.ReceivingMethod.IsDelivery())
                    {
                        ReceiveAddress = x.AddressLine;
                    }
                }).AddTo(CloseDisposable);

            // When the last adult item goes, the warnings and the expand state are refreshed on
            // the main thread.
            cart.OnAllAdultDelete.ObserveOn(Lanmerio.Common.Helpers.MainThread.Scheduler).Subscribe(_ =>
            {
                UpdateWarningMessage();
                RefreshCanExpandState();
            }).AddTo(CloseDisposable);

            // The header uses the regular-items label when regular rows exist and the reserved
            // label otherwise. Both show the cart's total quantity.
            TotalItemsPriceText = Items.Any() ? $"Товары ({cart.TotalItemsQty})" : $"Резерв ({cart.TotalItemsQty})";

            // Recommendations are wired last, after all the cart subscriptions.
            await SetupRecommendations();
        }

        /// <summary>
        /// Restores the tab bar, which UpdateCartState hides during a checkout reload.
        /// </summary>
        public override async Task OnPaused()
        {
            await base.OnPaused();
            TabBarVisible = true;
        }

        /// <summary>
        /// Does nothing when both delivery charges are zero, the same condition the checkout
        /// pipeline uses for its delivery info.
        /// </summary>
        public void OnDeliveryInfoClicked()
        {
            if (DeliveryPriceSummary == decimal.Zero && DeliveryOverPriceSummary == decimal.Zero)
            {
                return;
            }

            OpenDeliveryInfoCommand.Trigger(new DeliveryWeightViewModel.Parameter(DeliveryPriceSummary, DeliveryOverPriceSummary, ecomContext.ActiveStore.GetStandardWeightForDeliveryType(ReceiveMode), ReceiveMode));
        }

        /// <summary>
        /// Each resume logs the visit, hooks remote cart changes, syncs the receive method without
        /// waiting, starts a new cart id before the analytics push, and requests a non-forced store
        /// update.
        /// </summary>
        public override async Task OnResumed()
        {
            logService.LogInfo(nameof(CartScreenViewModel), "Открыта корзина", LogType.UserAction, SystemType.MobileApp);

            await base.OnResumed();

            // Tied to PauseDisposable, so remote changes while paused trigger nothing. Each event
            // starts an UpdateCartStateSilent, and that method's request counter drops all but the
            // newest of a burst.
            cart.RemoteCartChanged += new DisposableDelegate<EventHandler>(
                    (o, e) => UpdateCartStateSilent().SafeFireAndForget(),
                    eh => cart.RemoteCartChanged -= eh)
                .AddTo(PauseDisposable);

            ecomContext.SyncReceiveMethodQueued(forceSyncCurrent: false).SafeFireAndForget();
            cart.GenerateNewCartId();
            _sendAnalytics.OnNext(Unit.Default);
            _updateStoreSubject.Trigger(false);
        }

        public void OnItemClick(CartItemViewModel item)
        {
            NavigateToProductDetailsCommand.Trigger(new ProductDetailsViewModel.Parameter(item.Code));
        }

        public void OnUnavailableItemClick(CartItemUnavailableViewModel item)
        {
            NavigateToProductDetailsCommand.Trigger(new ProductDetailsViewModel.Parameter(item.Code));
        }

        public void OnGoToCatalogClick()
        {
            AppAnalytics.Ecom.OnEmptyCartScreenToCatalogueClick();
            logService.LogInfo(nameof(CartScreenViewModel), "Переход в каталог из корзины", LogType.UserAction, SystemType.MobileApp);

            GoToCatalogCommand.Trigger();
        }

        public void OnGoToOrderClick()
        {
            // The pattern match skips navigation when no completed order was found.
            if (LastCompletedOrder is { } order)
            {
                AppAnalytics.Ecom.OnEmptyCartScreenRepeatLastOrderClick();
                GoToOrderCommand.Trigger(new OrderDetailsViewModel.Parameter(order.Id));
            }
        }

        public void OnGoToFavoritesClick()
        {
            // Navigation happens only after UpdateFavoritesAvailability has found favorites.
            if (IsFavoritesAvailable)
            {
                AppAnalytics.Ecom.OnEmptyCartScreenToFavoritesClick();
                GoToFavoritesCommand.Trigger();
            }
        }

        /// <summary>
        /// Has three outcomes. In the pickup-highlight case the user is shown the pickup options.
        /// For delivery without an address, address entry opens. Otherwise the checkout pipeline
        /// runs.
        /// </summary>
        public void OnGoToCheckoutClick()
        {
            logService.LogInfo(nameof(CartScreenViewModel), "Нажата кнопка перехода на checkout", LogType.UserAction, SystemType.MobileApp);
            AppAnalytics.Firebase.ButtonClick("cart_tap_on_order_registration");
            AppAnalytics.AppMetrica.TrackEvent("cartScreenButtonCheckout");
            if (PickupHighlightAvailable)
            {
                // Maps each highlight view id to an action that selects that receive method. Both
                // ids start empty, so until they are set, whichever entry is written second
                // replaces the other under the same key.
                var dict = new Dictionary<string, Action>();
                ReceiveMethodViewModel.ReceiveMethods
                    .Where(rm => rm.ReceiveMethod == ReceivingMethod.Pickup || rm.ReceiveMethod == ReceivingMethod.CarPickup)
                    .ForEach(rmViewModel =>
                {
                    if (rmViewModel.ReceiveMethod == ReceivingMethod.Pickup)
                    {
                        dict[SelfPickupHightlightViewId] = () =>
                        {
                            ReceiveMethodViewModel.SelectReceiveMethodCommand.Trigger(rmViewModel);
                        };
                    }
                    else if (rmViewModel.ReceiveMethod == ReceivingMethod.CarPickup)
                    {
                        dict[CarPickupHightlightViewId] = () => ReceiveMethodViewModel.SelectReceiveMethodCommand.Trigger(rmViewModel);
                    }
                });

                // Shows the last receive method before the highlight screen is opened over the
                // pickup options.
                ReceiveMethodViewModel.ShowLastReceiveMethodCommand.Trigger();

                // The parameter goes through dataBroker.Push, and only the returned token is
                // passed to the command. The second line rounds up the missing amount for delivery
                // in the same way as MinOrderSumText.
                HighlightReceiveMethodsCommand.Trigger(dataBroker.Push(new HighlightScreenViewModel.Parameter(
                    dict,
                    $"Ваш заказ можно забрать в\u00A0магазине самовывозом или\u00A0на авто",
                    $"Если нужна доставка, добавьте товары еще на {Math.Ceiling(StoreMinPriceValue - TotalItemsPriceValue):F0} ₽")));
            }
            else if (ReceiveMode == ReceivingMethod.Delivery && ecomContext.DeliveryAddress == null)
            {
                // Checks ReceiveMode as set by the last UpdateStore, not the live context value.
                OpenAddressCheckCommand.Trigger(new AddressViewModel.Parameter(ReceivingMethod.RegionDefault, AddressViewModel.NavigatedFrom.Cart, null));
            }
            else
            {
                _goToCheckoutCommand.OnNext(Unit.Default);
            }
        }

        public void OnClearCartClick()
        {
            AppAnalytics.Firebase.ButtonClick("cart_tap_on_clear");
            OpenClearCartDialogCommand.Trigger();
        }

        public void OnClearCartApproved()
        {
            // Fire-and-forget: the dialog returns at once, while ClearCart moves State through
            // InProgress to Empty or Error.
            ClearCart().SafeFireAndForget();
        }

        public void OnSwitchIsExpanded()
        {
            if (!CanExpand)
            {
                return;
            }

            IsExpanded = !IsExpanded;
        }

        /// <summary>
        /// Looks up the cart's own offer for the row and removes it. Failures are only reported to
        /// AppMetrica, and no rows are touched here.
        /// </summary>
        public async Task OnDeleteItem(CartItemViewModel item)
        {
            var productToRemove = cart.GetFirst(item.ProductOffer);
            Result<ProductOffer, DomainError> removeResult = await cart.RemoveItem(productToRemove);
            if (removeResult.IsFailure)
            {
                AppAnalytics.AppMetrica.TrackEvent("cartScreenNiEventError",
                    ("errorId", removeResult.Error.GetType().Name + ": " + (removeResult.Error.Message ?? string.Empty)));
            }

            // Clears the adult notice once no adult item remains. Otherwise the notice is left
            // unchanged.
            RefreshAdultInformers();
        }

        /// <summary>
        /// Same flow as OnDeleteItem, for the unavailable list. It refreshes the expand state and
        /// the warnings instead of the adult notice.
        /// </summary>
        public async Task OnDeleteUnavailableItem(CartItemUnavailableViewModel item)
        {
            var productToRemove = cart.GetUnavailableFirst(item.ProductOffer);
            Result<ProductOffer, DomainError> removeResult = await cart.RemoveUnavailableItem(productToRemove);
            if (removeResult.IsFailure)
            {
                AppAnalytics.AppMetrica.TrackEvent("cartScreenNiEventError",
                    ("errorId", removeResult.Error.GetType().Name + ": " + (removeResult.Error.Message ?? string.Empty)));
            }

            RefreshCanExpandState();
            UpdateWarningMessage();
        }

        /// <summary>
        /// Increases by the offer's BasketStep, not by one. Failures are only reported.
        /// </summary>
        private async Task OnItemIncrease(CartItemViewModel item)
        {
            var productToIncrement = cart.GetFirst(item.ProductOffer);
            Result<ProductOffer, DomainError> incrementResult = await cart.IncrementItemQty(productToIncrement, item.ProductOffer.BasketStep);
            if (incrementResult.IsFailure)
            {
                AppAnalytics.AppMetrica.TrackEvent("cartScreenNiEventError",
                    ("errorId", incrementResult.Error.GetType().Name + ": " + (incrementResult.Error.Message ?? string.Empty)));
            }
        }

        /// <summary>
        /// A step that would bring the quantity to zero opens the delete dialog instead of
        /// decrementing. Example: quantity 1 with step 1, or 0.5 with step 0.5, opens the dialog,
        /// while 2 with step 1 decrements to 1. Both values are cast to decimal before the
        /// subtraction.
        /// </summary>
        private async Task OnItemDecrease(CartItemViewModel item)
        {
            if ((decimal)item.QtyValue - (decimal)item.BasketStep == 0)
            {
                OpenDeleteItemDialogCommand.Trigger(item);
                return;
            }

            var productToDecrement = cart.GetFirst(item.ProductOffer);
            Result<ProductOffer, DomainError> decrementResult = await cart.DecrementItemQty(productToDecrement, item.ProductOffer.BasketStep);
            if (decrementResult.IsFailure)
            {
                AppAnalytics.AppMetrica.TrackEvent("cartScreenNiEventError",
                    ("errorId", decrementResult.Error.GetType().Name + ": " + (decrementResult.Error.Message ?? string.Empty)));
            }
        }

        /// <summary>
        /// Stores what manualQtyHandler makes of the typed text as the row's pending quantity. The
        /// cart itself does not change until the done button is pressed.
        /// </summary>
        public void OnQtyEnteredManually(CartItemViewModel cartItemViewModel, string newQtyWithAlias)
        {
            var productOffer = cart.GetFirst(cartItemViewModel.ProductOffer);
            cartItemViewModel.ManualInputQty = manualQtyHandler.OnQtyEnteredManually(productOffer, cartItemViewModel, newQtyWithAlias);
        }

        /// <summary>
        /// Normalizes the pending quantity first. A value within 0.0001 of the current quantity
        /// only resets the input; a value within 0.0001 of zero removes the item; any other value
        /// is sent as the new quantity.
        /// </summary>
        public async Task OnChangeQtyDoneButtonClick(CartItemViewModel cartItemViewModel)
        {
            var productOffer = cart.GetFirst(cartItemViewModel.ProductOffer);

            var newQty = manualQtyHandler.NormalizeQtyIfNeeded(cartItemViewModel, productOffer);
            if (Math.Abs(newQty - productOffer.Qty) < 0.0001)
            {
                cartItemViewModel.ManualInputQty = cartItemViewModel.Qty;
                return;
            }

            if (Math.Abs(newQty) < 0.0001)
            {
                Result<ProductOffer, DomainError> removeResult = await cart.RemoveItem(productOffer);
                if (removeResult.IsFailure)
                {
                    AppAnalytics.AppMetrica.TrackEvent("cartScreenNiEventError",
                        ("errorId", removeResult.Error.GetType().Name + ": " + (removeResult.Error.Message ?? string.Empty)));
                }

                RefreshAdultInformers();
                return;
            }

            Result<ProductOffer, DomainError> changeQtyResult = await cart.ChangeItemQty(productOffer, newQty);
            if (changeQtyResult.IsFailure)
            {
                AppAnalytics.AppMetrica.TrackEvent("cartScreenNiEventError",
                    ("errorId", changeQtyResult.Error.GetType().Name + ": " + (changeQtyResult.Error.Message ?? string.Empty)));
            }
            // The input is reset to the row's quantity whether or not the change succeeded.
            cartItemViewModel.ManualInputQty = cartItemViewModel.Qty;
        }

        private void RefreshAdultInformers()
        {
            //Will remove IsAdult tags if all items with IsAdult tag were deleted
            if (!cart.Items.Any(c => c.IsAdult))
            {
                IsAdultInCart = false;
            }
        }

        /// <summary>
        /// With modifications, the row must share the offer's Id, and each of the row's
        /// modification keys must match the offer's modification with the same code. Without
        /// modifications, exactly one row with that Id is expected; SingleOrDefault throws on
        /// duplicates, and the catch reports that and returns null. Only Items is searched, so
        /// reserved rows are never found.
        /// </summary>
        private CartItemViewModel GetFirstViewModel(ProductOffer product)
        {
            try
            {
                return product.SelectedModifications.Any() ? Items.Where(p => p.Id == product.Id)
                    .FirstOrDefault(c => c.ProductSelectedModifications
                        .All(m => m.Value?.Key == product.SelectedModifications.FirstOrDefault(a => a.Code == m.Code)?.Value?.Key)) :
                    Items.SingleOrDefault(p => p.Id == product.Id);
            }
            catch (Exception ex)
            {
                DevAnalytics.Report("Cart GetFirstViewModel() Error", ex);

                return null;
            }
        }

        public void OnQtyLabelTap(CartItemViewModel item) => ShowQtyDialogCommand.Trigger(item);

        public void OnAddressCheckClicked()
        {
            OpenAddressCheckCommand.Trigger(new AddressViewModel.Parameter(ReceivingMethod.RegionDefault, AddressViewModel.NavigatedFrom.Cart, null));
        }

        public void OnRetryButtonClick()
        {
            _retry.Trigger();
        }

        /// <summary>
        /// Retry runs a plain, non-forced cart update and skips the store refresh.
        /// </summary>
        private Task OnRetry(Unit arg)
        {
            return UpdateCartState();
        }

        /// <summary>
        /// Updates the matching row's quantity. In the Empty state it also requests a store update,
        /// so the next cart reload can move the screen out of Empty.
        /// </summary>
        private void OnItemCountChanged(ProductOffer model)
        {
            var vm = GetFirstViewModel(model);
            if (vm != null && model != null)
            {
                vm.QtyValue = model.Qty;
            }

            if (State == VisualState.Empty)
            {
                _updateStoreSubject.Trigger(false);
            }
        }

        /// <summary>
        /// Recomputes the local totals from the cart items and sets Empty when nothing is left at
        /// all; the switch back to Default happens only in UpdateCartState. Then it rebuilds the
        /// rows and refreshes the dependent texts.
        /// </summary>
        private void OnCartChanged()
        {
            var itemCount = cart.TotalItemsQty;
            TotalDiscountValue = GetTotalDiscountValue();
            TotalItemsPriceValue = GetTotalItemsPriceValue();
            TotalCartItemsPriceValue = GetCartItemsPriceValue(false, false);
            TotalReservedItemsPriceValue = GetCartItemsPriceValue(true, false);
            TotalItemsPriceValueIgnoreDiscount = GetTotalItemsPriceValue(false);

            if (itemCount == 0 && cart.ItemsUnavailable.Count == 0)
            {
                State = VisualState.Empty;
            }

            // A zero count becomes null, so no number is shown.
            ItemCount = itemCount > 0 ? itemCount.ToString() : null;

            RefreshItems();

            TotalItemsPriceText = Items.Any() ? $"Товары ({cart.TotalItemsQty})" : $"Резерв ({cart.TotalItemsQty})";
            // ExpandableHidden reads the discount computed above, but it also reads the rows as
            // they were before RefreshItems' queued update runs.
            TotalItemsCountText = ExpandableHidden ? $"({cart.TotalItemsQty})" : string.Empty;

            RefreshCanExpandState();
            UpdateWarningMessage();
            UpdateReceiveMethodProgress();

            RaisePropertyChanged(nameof(ReceiveMethodProgress));
            RaisePropertyChanged(nameof(StoreMinPriceValue));
            RaisePropertyChanged(nameof(IsDelayedCashbackTextVisible));
        }

        /// <summary>
        /// The three queries are deferred, so the cart is read and the row views are created only
        /// when the queued main-thread action enumerates them. On iOS the lists are replaced with
        /// ReplaceRange; other platforms use SwitchTo.
        /// </summary>
        private void RefreshItems()
        {
            var items = cart.Items.Where(item => !item.IsAdult).Select(p => itemFactory(p).AddTo(CloseDisposable));
            var reservedItems = cart.Items.Where(item => item.IsAdult).Select(p => itemFactory(p).AddTo(CloseDisposable));
            var unavailableItems = cart.ItemsUnavailable.Select(unavailableItemFactory);

            Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
            {
                if (DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    Items.ReplaceRange(items);
                    ItemsReserved.ReplaceRange(reservedItems);
                    ItemsUnavailable.ReplaceRange(unavailableItems);
                    return;
                }

                Items.SwitchTo(items);
                ItemsReserved.SwitchTo(reservedItems);
                ItemsUnavailable.SwitchTo(unavailableItems);
            });
        }

        /// <summary>
        /// Collapses the block when it can no longer expand, then notifies both dependent flags.
        /// </summary>
        private void RefreshCanExpandState()
        {
            if (!CanExpand)
            {
                IsExpanded = false;
            }

            RaisePropertyChanged(nameof(CanExpand));
            RaisePropertyChanged(nameof(ExpandableHidden));
        }

        /// <summary>
        /// Refreshes the store, reloads the cart, and then derives mode, address, validity, weight
        /// limit and delivery text from the receiving method. After that it sets the free
        /// threshold, the progress, the warnings and the loyalty flag. The order matters, because
        /// later steps read values set by earlier ones.
        /// </summary>
        private async Task UpdateStore(bool forceRefresh = false)
        {
            // The store is refreshed before the cart reload, so the limits and minimums below read
            // the current store.
            await ecomContext.RefreshCurrentStore();

            await UpdateCartState(forceRefresh);

            var deliveryAddress = ecomContext.DeliveryAddress;

            // Any method not listed here falls back to the delivery label instead of throwing.
            ReceivingMethodPriceText = ecomContext.ReceivingMethod switch
            {
                ReceivingMethod.ExpressDelivery => "Экспресс-доставка",
                ReceivingMethod.Delivery => "Доставка",
                ReceivingMethod.Pickup => "Самовывоз",
                ReceivingMethod.CarPickup => "Авто",
                _ => "Доставка"
            };

            // Both pickup modes take the store address and the mode's own weight limit, with no
            // delivery charge.
            if (ecomContext.ReceivingMethod == ReceivingMethod.Pickup)
            {
                ReceiveMode = ReceivingMethod.Pickup;
                ReceiveAddress = ecomContext.ActiveStore.Address;
                IsAddressValid = ecomContext.ActiveStore.HasStorePickUp;
                StoreMaxWeightValue = ecomContext.ActiveStore.MaxPickupWeightKg;
                StoreDeliveryPriceValue = 0;
                DeliveryPrice = "Бесплатно";
            }
            else if (ecomContext.ReceivingMethod == ReceivingMethod.CarPickup)
            {
                ReceiveMode = ReceivingMethod.CarPickup;
                ReceiveAddress = ecomContext.ActiveStore.Address;
                IsAddressValid = ecomContext.ActiveStore.HasCarPickup;
                StoreMaxWeightValue = ecomContext.ActiveStore.MaxCarPickupWeightKg;
                StoreDeliveryPriceValue = 0;
                DeliveryPrice = "Бесплатно";
            }
            else if (ecomContext.ReceivingMethod == ReceivingMethod.Delivery && (deliveryAddress != null || ecomContext.ActiveStore != null))
            {
                // For delivery, the address falls back to the store address when none is set. The
                // price text uses the charge set by UpdateCartState and is replaced by the free
                // label when the cart's delivery total is zero.
                ReceiveMode = ReceivingMethod.Delivery;
                ReceiveAddress = deliveryAddress?.AddressLine ?? ecomContext.ActiveStore.Address;
                IsAddressValid = ecomContext.ActiveStore.HasDelivery;
                StoreDeliveryPriceValue = cart.DeliveryTotalPrice;
                DeliveryPrice = $"{CurrentDeliveryPriceValue:C0}";
                StoreMaxWeightValue = ecomContext.ActiveStore.MaxDeliveryWeightKg;
                if (StoreDeliveryPriceValue == 0)
                {
                    DeliveryPrice = "Бесплатно";
                }
            }
            else if (ecomContext.ReceivingMethod == ReceivingMethod.ExpressDelivery && (deliveryAddress != null || ecomContext.ActiveStore != null))
            {
                // Same as delivery, but with express support and the express weight limit.
                ReceiveMode = ReceivingMethod.ExpressDelivery;
                ReceiveAddress = deliveryAddress?.AddressLine ?? ecomContext.ActiveStore.Address;
                IsAddressValid = ecomContext.ActiveStore.HasExpressDelivery;
                StoreDeliveryPriceValue = cart.DeliveryTotalPrice;
                DeliveryPrice = $"{CurrentDeliveryPriceValue:C0}";
                StoreMaxWeightValue = ecomContext.ActiveStore.ExpressWeightMax;
                if (StoreDeliveryPriceValue == 0)
                {
                    DeliveryPrice = "Бесплатно";
                }
            }
            else if (deliveryAddress == null)
            {
                // Reached for any mode not handled above when no address exists, such as
                // RegionDefault. A RegionDefault mode that has an address matches no branch and
                // keeps the previous values.
                IsAddressValid = false;
                ReceiveMode = ReceivingMethod.RegionDefault;
                ReceiveAddress = $"{ecomContext.ActiveStore.City.Name}, Укажите адрес доставки";
                StoreDeliveryPriceValue = cart.DeliveryTotalPrice;
                DeliveryPrice = $"{CurrentDeliveryPriceValue:C0}";
                StoreMaxWeightValue = ecomContext.ActiveStore.MaxDeliveryWeightKg;
                if (StoreDeliveryPriceValue == 0)
                {
                    DeliveryPrice = "Бесплатно";
                }
            }

            // Overrides every branch above: without a selected receive method the address never
            // counts as valid.
            if (!ReceiveMethodViewModel.IsReceiveMethodSelected)
            {
                IsAddressValid = false;
            }

            RaisePropertyChanged(nameof(StoreMinPriceValue));
            RaisePropertyChanged(nameof(MinOrderSumText));
            RaisePropertyChanged(nameof(ReceiveMethodLabel));
            RaisePropertyChanged(nameof(ReceiveAddress));
            RaisePropertyChanged(nameof(OrderEnabled));
            RaisePropertyChanged(nameof(OrderButtonTitle));
            RaisePropertyChanged(nameof(IsDeliveryInfoVisible));

            // Must come after the ReceiveMode assignment above, because the threshold depends on
            // the mode.
            StoreFreeDeliveryPriceValue = ReceiveMode == ReceivingMethod.ExpressDelivery ? ecomContext.ActiveStore.MinCosts.MinCostForFreeExpressDelivery : ecomContext.ActiveStore.MinCosts.MinCostForFreeDelivery;

            UpdateReceiveMethodProgress();

            RaisePropertyChanged(nameof(ReceiveMethodProgress));
            RaisePropertyChanged(nameof(OverweightWarningDescription));
            RaisePropertyChanged(nameof(FreeDeliveryText));

            UpdateWarningMessage();
            // Ends with the loyalty lookup, which calls the store service on every store update.
            await ShowChangeInLoyaltyRegion();
        }

        /// <summary>
        /// Progress is an integer from 0 to 100. Pickup modes have a single target, the minimum.
        /// Delivery modes split the bar into up to 50 for reaching the minimum and up to 50 for the
        /// way from the minimum to the free threshold. Example: minimum 1000, free at 3000 and
        /// total 2000 give 50 + 25 = 75; a total of 500 gives 25 + 0; pickup with minimum 1000 and
        /// total 500 gives 50.
        /// </summary>
        private void UpdateReceiveMethodProgress()
        {
            var currentPrice = (float)TotalItemsPriceValue;
            float minCost;
            float maxCost;
            switch (ReceiveMode)
            {
                case ReceivingMethod.Pickup:
                case ReceivingMethod.CarPickup:
                    // Uses IsAdultInCart rather than cart.HasAdultProducts, so the minimum follows
                    // the flag that UpdateWarningMessage sets from the reserved rows.
                    minCost = maxCost = ecomContext.ActiveStore.MinCosts.GetMinCost(ReceiveMode, IsAdultInCart);
                    break;
                case ReceivingMethod.ExpressDelivery:
                    minCost = ecomContext.ActiveStore.MinCosts.GetMinCost(ReceivingMethod.ExpressDelivery, IsAdultInCart);
                    maxCost = ecomContext.ActiveStore.MinCosts.MinCostForFreeExpressDelivery;
                    break;
                case ReceivingMethod.RegionDefault:
                case ReceivingMethod.Delivery:
                default:

                    minCost = ecomContext.ActiveStore.MinCosts.GetMinCost(ReceivingMethod.Delivery, IsAdultInCart);
                    maxCost = ecomContext.ActiveStore.MinCosts.MinCostForFreeDelivery;
                    break;
            }

            switch (ReceiveMode)
            {
                case ReceivingMethod.Pickup:
                case ReceivingMethod.CarPickup:
                    ReceiveMethodProgress = (int)(Math.Min(currentPrice / minCost, 1f) * 100f);
                    ReceiveMethodProgressTwoParts = false;
                    break;
                case ReceivingMethod.Delivery:
                case ReceivingMethod.ExpressDelivery:
                default:
                    ReceiveMethodProgress = (int)(Math.Min(currentPrice / minCost, 1f) * 50f)
                        + (int)(((currentPrice - minCost) / (maxCost - minCost)).Clamp(0.0f, 1.0f) * 50f);

                    // The right portion of the bar stays visible only while delivery progress is
                    // below 100.
                    ReceiveMethodProgressTwoParts = ReceiveMethodProgress < 100;
                    break;
            }

            // The text choice uses strict comparisons. A total exactly equal to the minimum, or
            // exactly equal to the free threshold, matches neither of the first two branches and
            // keeps the previous texts.
            if (currentPrice < minCost)
            {
                ReceiveMethodProgressText = MinOrderSumText;
                ReceiveMethodProgressDescription = string.Empty;
            }

            if (currentPrice > minCost && currentPrice < maxCost)
            {
                ReceiveMethodProgressText = MinFreeOrderSumText;

                ReceiveMethodProgressDescription = FreeDeliveryText;
            }

            // Above the free threshold the overweight state is checked. A weight over the mode's
            // standard weight, combined with any delivery charge, shows the surcharge text and a
            // single-part bar; otherwise the free text for the mode is shown.
            IsFreeDeliveryOverweight = false;
            if (currentPrice > maxCost)
            {
                IsFreeDeliveryOverweight = TotalItemsWeightValue > ecomContext.ActiveStore.GetStandardWeightForDeliveryType(ReceiveMode) && (DeliveryPriceSummary != decimal.Zero || DeliveryOverPriceSummary != decimal.Zero);
                if (IsFreeDeliveryOverweight)
                {
                    ReceiveMethodProgressTwoParts = false;
                    ReceiveMethodProgressText = $"Доплата за вес более {ecomContext.ActiveStore.GetStandardWeightForDeliveryType(ReceiveMode):F1} кг";
                }
                else
                {
                    ReceiveMethodProgressText = ReceiveMode switch
                    {
                        ReceivingMethod.Delivery => "Доставка бесплатно",
                        ReceivingMethod.ExpressDelivery => "Доставка бесплатно",
                        ReceivingMethod.Pickup => "Самовывоз бесплатно",
                        ReceivingMethod.CarPickup => "Гиперон Авто бесплатно",
                        _ => "Доставка бесплатно"
                    };

                    ReceiveMethodProgressDescription = string.Empty;
                }
            }
        }

        /// <summary>
        /// Picks the word ending from the count's last digits. Counts whose tens digit is 1, such
        /// as 11 or 112, take the first ending. Other counts ending in 1, such as 21, take the
        /// second. All the rest, such as 3, take the third, which is the same as the first.
        /// </summary>
        private string GetItemsUnavailableWarningMessage(int count)
        {
            var word = "";
            var lastNumber = count % 10;
            if (count % 100 / 10 == 1)
            {
                word = "ов";
            }
            else if (lastNumber == 1)
            {
                word = "а";
            }
            else
            {
                word = "ов";
            }

            return $"Нет в наличии {count} товар{word}.";
        }

        /// <summary>
        /// The unavailable-warning texts are set only when unavailable items exist and are not
        /// cleared otherwise; IsWarningVisible decides whether they show. The adult flag is read
        /// from the reserved rows, which RefreshItems may not have replaced yet.
        /// </summary>
        private void UpdateWarningMessage()
        {
            IsOverweightWarningVisible = !IsWeightValid;
            IsWarningVisible = HasUnavailableItems;

            if (HasUnavailableItems)
            {
                WarningMessage = NotAvailableWarningMessage;
                WarningDescription = NotAvailableWarningDescription;
            }

            IsAdultInCart = ItemsReserved.Any(c => c.IsAdult);
        }

        /// <summary>
        /// Hides the tab bar for checkout, shows loading, and starts the favorites and last-order
        /// lookups without waiting. It then reloads the cart, fetching it fresh for checkout or for
        /// a forced refresh.
        /// </summary>
        private async Task UpdateCartState(bool forceRefresh = false, bool forCheckout = false)
        {
            TabBarVisible = !forCheckout;
            State = VisualState.InProgress;

            UpdateFavoritesAvailability().SafeFireAndForget();
            UpdateLastCompletedOrder().SafeFireAndForget();

            Result<CartModel, DomainError> itemsResult = await cart.Update(forCheckout || forceRefresh);
            // On failure the translated error is shown and the tab bar is restored. The totals
            // keep their previous values.
            if (itemsResult.IsFailure)
            {
                var errorTuple = errorTranslator.Translate(itemsResult.Error);
                ErrorTitle = errorTuple.Item1;
                ErrorMessage = errorTuple.Item2;
                State = VisualState.Error;
                TabBarVisible = true;

                AppAnalytics.AppMetrica.TrackEvent("cartScreenNiEventError",
                    ("errorId", itemsResult.Error.GetType().Name + ": " + (itemsResult.Error.Message ?? string.Empty)));
                return;
            }

            // An empty server cart stops here, before any delivery figures are set.
            if (itemsResult.Value.Items.Count == 0 && itemsResult.Value.ItemsUnavailable.Count == 0)
            {
                State = VisualState.Empty;
                TabBarVisible = true;
                return;
            }

            // The delivery total is truncated to an int for the grand total, while the price text
            // formats the original decimal with no decimal places.
            CurrentDeliveryPriceValue = (int)itemsResult.Value.DeliveryTotalPrice;

            TotalItemsWeightValue = itemsResult.Value.TotalWeight;

            DeliveryPrice = itemsResult.Value.DeliveryTotalPrice == decimal.Zero ? "Бесплатно" : $"{itemsResult.Value.DeliveryTotalPrice:C0}";

            DeliveryPriceSummary = itemsResult.Value.DeliveryPrice;
            DeliveryOverPriceSummary = itemsResult.Value.DeliveryOverPrice;

            UpdateWarningMessage();
            UpdateReceiveMethodProgress();

            RaisePropertyChanged(nameof(ReceiveMethodProgress));

            // For checkout, State stays InProgress so the GoToCheckoutCommand filter lets the
            // click through. The tab bar stays hidden until OnPaused or a later update.
            if (!forCheckout)
            {
                State = VisualState.Default;
            }
            TabBarVisible = !forCheckout;
        }

        /// <summary>
        /// Task.Yield lets the caller continue at once. The flag is cleared before the request, and
        /// the analytics event is sent only when favorites exist while the cart is empty.
        /// </summary>
        private async Task UpdateFavoritesAvailability()
        {
            await Task.Yield();
            IsFavoritesAvailable = false;

            var favorites = await Task.Run(() => _favorites.GetFavoritesFromApi(""));
            IsFavoritesAvailable = favorites?.Any() == true;
            if (IsFavoritesAvailable && State == VisualState.Empty)
            {
                Task.Run(() => AppAnalytics.Ecom.TrackEmptyCartFavoritesShown()).SafeFireAndForget();
            }
        }

        /// <summary>
        /// Reads the first page of ten orders and picks the newest one that is Completed or
        /// Delivered. The result is null when none of them qualifies or when the request fails.
        /// </summary>
        private async Task UpdateLastCompletedOrder()
        {
            await Task.Yield();
            LastCompletedOrder = null;

            var result = await Task.Run(() => _ordersService.GetOrdersAsync(
                pageIndex: 1,
                pageSize: 10));

            if (result.IsSuccess && result.Value?.Any() == true)
            {
                LastCompletedOrder = result.Value
                    .OrderByDescending(i => i.CreatedAt)
                    .Where(i => i.Status == CustomerStatus.Completed || i.Status == CustomerStatus.Delivered)
                    .FirstOrDefault();
            }

            if (LastCompletedOrder != null && State == VisualState.Empty)
            {
                Task.Run(() => AppAnalytics.Ecom.TrackEmptyCartRepeatLastOrderShown()).SafeFireAndForget();
            }
        }

        /// <summary>
        /// Each call takes a new id, waits 1000 ms, and continues only if no newer call has
        /// started; the check is repeated after the request, so an older response is dropped.
        /// Example: three remote changes within a second get ids 1, 2 and 3, and only call 3 loads.
        /// </summary>
        private async Task UpdateCartStateSilent()
        {
            await Task.Yield();

            var id = Interlocked.Increment(ref _cartUpdateRequestId);
            await Task.Delay(1000);

            if (id != _cartUpdateRequestId)
            {
                return;
            }

            var result = await Task.Run(() => remoteCartService.Items());

            if (id != _cartUpdateRequestId)
            {
                return;
            }

            // A failure switches the screen to Error without touching the tab bar, unlike
            // UpdateCartState.
            if (result.IsFailure)
            {
                (ErrorTitle, ErrorMessage) = errorTranslator.Translate(result.Error);
                State = VisualState.Error;
                AppAnalytics.AppMetrica.TrackEvent("cartScreenNiEventError",
                    ("errorId", result.Error.GetType().Name + ": " + (result.Error.Message ?? string.Empty)));
                return;
            }

            // An empty remote cart falls back to the full update, which switches the screen to
            // Empty.
            if (result.Value.Items.Count == 0 && result.Value.ItemsUnavailable.Count == 0)
            {
                await UpdateCartState();
                return;
            }

            // A difference of more than 1 between the server subtotal and the local pre-discount
            // total is only logged. The server figures below are applied either way.
            var calculatedSubtotal = TotalItemsPriceValueIgnoreDiscount;
            var serverSubtotal = result.Value.Subtotal;
            var error = Math.Abs(serverSubtotal - calculatedSubtotal);
            if (error > 1)
            {
                logService.LogInfo(nameof(CartScreenViewModel), $"полученная корзина не соответствует расчётным данным:{serverSubtotal} != {calculatedSubtotal}", LogType.UserAction, SystemType.MobileApp);
            }

            CurrentDeliveryPriceValue = (int)result.Value.DeliveryTotalPrice;

            TotalItemsWeightValue = result.Value.TotalWeight;

            DeliveryPrice = result.Value.DeliveryTotalPrice == decimal.Zero ? "Бесплатно" : $"{result.Value.DeliveryTotalPrice:C0}";

            DeliveryPriceSummary = result.Value.DeliveryPrice;
            DeliveryOverPriceSummary = result.Value.DeliveryOverPrice;

            RaisePropertyChanged(nameof(OrderEnabled));
            RaisePropertyChanged(nameof(OrderButtonTitle));
            RaisePropertyChanged(nameof(IsDeliveryInfoVisible));

            UpdateReceiveMethodProgress();

            RaisePropertyChanged(nameof(ReceiveMethodProgress));

            UpdateWarningMessage();

            return;
        }

        /// <summary>
        /// Items and unavailable items are copied before Clear, so each removed offer can still be
        /// reported to analytics after a successful clear.
        /// </summary>
        private async Task ClearCart()
        {
            State = VisualState.InProgress;
            List<ProductOffer> items = cart.Items.ToList();
            items.AddRange(cart.ItemsUnavailable);
            Result<Unit, DomainError> result = await cart.Clear();
            if (result.IsFailure)
            {
                AppAnalytics.AppMetrica.TrackEvent("cartScreenNiEventError",
                    ("errorId", result.Error.GetType().Name + ": " + (result.Error.Message ?? string.Empty)));
                State = VisualState.Error;
            }
            else
            {
                foreach (ProductOffer item in items)
                {
                    AppAnalytics.Ecom.RemoveFromCart(item);
                }

                State = VisualState.Empty;
            }
        }

        /// <summary>
        /// Queries replacements for one unavailable item at a time, in sequence. Failed lookups are
        /// skipped, and HasReplacements stays false until the whole scan has ended.
        /// </summary>
        private async Task CheckUnavailableItems()
        {
            _cachedReplacements.Clear();
            HasReplacements = false;
            string stockId = this.ecomContext.ActiveStore.Id.ToString();
            ProductOffer[] productOffers = this.cart.ItemsUnavailable.ToArray();
            foreach (ProductOffer product in productOffers)
            {
                string gimaId = product.GimaId;
                Result<Product[], DomainError> result =
                    await this.recommendationService.Get(new AlternativesAlgorithm(gimaId, stockId));
                if (!result.IsFailure)
                {
                    this._cachedReplacements.Add(new ProductsReplacementViewModel.ReplacementData(product, result.Value));
                }
            }
            HasReplacements = _cachedReplacements.Count > 0;
        }

        public void GoToReplacements()
        {
            NavigateReplacementCommand.Trigger(new ProductsReplacementViewModel.Parameter(_cachedReplacements));
        }

        private void ShowLoyaltyRules()
        {
            OnLoyaltyPolicyCommand.Trigger(new InfoPageViewModel.Parameter(InfoType.LoyaltyPolicy));
        }

        /// <summary>
        /// Goes through the same OnLoyaltyPolicyCommand as the loyalty rules and differs only in
        /// the page type.
        /// </summary>
        private void ShowStampsRules()
        {
            OnLoyaltyPolicyCommand.Trigger(new InfoPageViewModel.Parameter(InfoType.StampsPolicy));
        }

        /// <summary>
        /// Finds the active store's city among all cities by FiasId and copies its loyalty flag. A
        /// failed request or a missing city is reported and leaves IsInLoyalty unchanged.
        /// </summary>
        private async Task ShowChangeInLoyaltyRegion()
        {
            Result<IEnumerable<City>, DomainError> result = await this.storeService.Cities();
            if (result.IsFailure)
            {
                AppAnalytics.AppMetrica.TrackEvent("cartScreenNiEventError",
                    ("errorId", result.Error.GetType().Name + ": " + (result.Error.Message ?? string.Empty)));
                return;
            }

            var region = result.Value.FirstOrDefault(region => region.FiasId == ecomContext.ActiveStore.City.FiasId);
            if (region == null)
            {
                AppAnalytics.AppMetrica.TrackEvent("cartScreenNiEventError",
                    ("errorId", "Active store region not found"));
                return;
            }

            this.IsInLoyalty = region.IsInLoyalty;
        }

        /// <summary>
        /// Selects regular items (false) or reserved adult items (true). Example: price 80, old
        /// price 100 and quantity 2 give 200 without the discount and 160 with it. An item without
        /// an old price uses its current price in both cases.
        /// </summary>
        private decimal GetCartItemsPriceValue(bool shouldFilterReservedItems, bool withDiscount = true)
        {
            return cart.Items
                .Where(item => item.IsAdult == shouldFilterReservedItems)
                .Sum(item => (decimal)((!withDiscount ? item.OldPrice ?? item.Price : item.Price) * item.Qty));
        }

        /// <summary>
        /// The old price is used only when it is positive, so an old price of zero falls back to
        /// the current price, unlike the null-only fallback in GetCartItemsPriceValue.
        /// </summary>
        private decimal GetTotalItemsPriceValue(bool withDiscount = true)
        {
            var sumPrice = 0m;

            foreach (ProductOffer product in cart.Items)
            {
                sumPrice += (decimal)((!withDiscount && product.OldPrice > 0 ? product.OldPrice.Value : product.Price) * product.Qty);
            }

            return sumPrice;
        }

        /// <summary>
        /// Items without a discount are skipped. Each discount is multiplied by quantity, so 15 off
        /// at quantity 3 adds 45.
        /// </summary>
        private decimal GetTotalDiscountValue()
        {
            var sumDiscount = 0m;

            foreach (ProductOffer product in cart.Items)
            {
                if (product.Discount == null)
                {
                    continue;
                }

                sumDiscount += (decimal)(product.Discount.Value * product.Qty);
            }

            return sumDiscount;
        }

        /// <summary>
        /// The empty-state hook reacts whenever State becomes Empty. Related recommendations load
        /// once now and again on cart item changes while the cart is not empty. Newly added
        /// unavailable items start a replacement scan.
        /// </summary>
        private async Task SetupRecommendations()
        {
            this.OnPropertyChanges(x => x.State)
                .Where(x => x == VisualState.Empty)
                .PerformDebouncingTask(this.OnEmptyScreenShown)
                .Subscribe()
            .AddTo(this.CloseDisposable);

            await this.LoadRecommendations();
            this.cart.Items.CollectionChangedAsObservable().Where(x => this.cart.Items.Count > 0)
                .PerformSamplingTask(this.LoadRecommendations)
                .Subscribe()
                .AddTo(this.CloseDisposable);

            this.cart.ItemsUnavailable
                .CollectionChangedAsObservable()
                .Where(x => x?.NewItems?.Count > 0)
                .PerformSamplingTask(this.CheckUnavailableItems)
                .Subscribe()
                .AddTo(this.CloseDisposable);
        }

        private Task LoadRecommendations()
        {
            // Collects every cart item's id into one related-products request for the active
            // store.
            string[] gimaIds = this.cart.Items.Select(x => x.GimaId).ToArray();
            var request = new RecommendationBuilder()
                .AddRelated(title: "С этим покупают",
                    requestId: Recommend.cart_related,
                    stockId: this.ecomContext.ActiveStore.Id.ToString(),
                    gimaIds: gimaIds)
                .Build();
            return this.Recommendations.Load(request);
        }

        /// <summary>
        /// Fires the empty-screen analytics without waiting, then loads the empty-screen
        /// recommendations.
        /// </summary>
        private Task OnEmptyScreenShown()
        {
            Task.Run(() => AppAnalytics.Ecom.OpenEmptyCartScreenWithToCatalogueButton())
                .SafeFireAndForget();
            return this.LoadRecommendationsForEmptyScreen();
        }

        /// <summary>
        /// Builds three personal blocks for the active store that replace earlier content. Loading
        /// runs on the thread pool.
        /// </summary>
        private Task LoadRecommendationsForEmptyScreen()
        {
            var stockId = this.ecomContext.ActiveStore.Id.ToString();
            var request = new RecommendationBuilder()
                .AddPersonalViewed(title: "Вы смотрели",
                    requestId: Recommend.empty_cart_personal_viewed,
                    stockId: stockId)
                .AddPersonal(title: "Вам может понравиться",
                    requestId: Recommend.cart_empty_screen,
                    stockId: stockId)
                .AddPersonalOrdered(title: "Уже покупали",
                    requestId: Recommend.empty_cart_personal_ordered,
                    stockId: stockId)
                .SetRefreshMode(RefreshMode.ReplaceExisting)
                .ShowShevronButton(hidden: false)
                .Build();

            return Task.Run(() => EmptyRecommendations.Load(request));
        }

        /// <summary>
        /// States returned by GetProgressStatus, with names that include the color of the progress
        /// display.
        /// </summary>
        public enum ProgressState
        {
            RedLessThanStoreMinPrice,

            OrangeIncreasePriceForFreeDelivery,

            OrangeOverweight,

            GreenFreeDelivery,
        }
    }
}
