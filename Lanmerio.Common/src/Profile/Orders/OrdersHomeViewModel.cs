/*
 * Drives the home screen's orders block from the first page of the user's orders. Active orders
 * (new, in progress, ready) decide the layout: one becomes a card and several become a list. The
 * newest completed or delivered order is kept for the repeat button, but only when no order is
 * active. Card and list actions leave through UICommands, and the card's arrival request is routed
 * through a SerialDisposable so that only the current card stays subscribed. Repeating an order
 * reads each product, adds its ordered quantity to the cart and then opens the cart.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Ecom.Cart.ViewModels;
using Lanmerio.Common.Ecom.Extensions;
using Lanmerio.Common.Ecom.Products;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.Profile.Orders.Enums;
using Lanmerio.Common.Profile.Orders.Models;
using Lanmerio.Common.Profile.Orders.Services;

namespace Lanmerio.Common.Profile.Orders
{
    /// <summary>
    /// The orders block of the home screen. One active order shows as a card (LastOrder),
    /// several as a list (Orders); the latest completed order can be put back in the cart.
    /// </summary>
    public class OrdersHomeViewModel : ElementViewModel
    {
        private const int PageSize = 20;

        private readonly IOrdersService _ordersService;
        private readonly IUserContext _userContext;
        private readonly IProductsManager _productsManager;
        private readonly Cart _cart;
        private readonly PaymentUrlHelper _paymentUrlHelper;
        private readonly Func<OrderListModel, HomeOrderItemViewModel> _newItem;
        /// <summary>
        /// Holds the subscription to the current card's arrival command; assigning a new one
        /// disposes the old one.
        /// </summary>
        private readonly SerialDisposable _lastOrderSubscription = new SerialDisposable();
        private LastOrderViewModel _lastOrder;
        /// <summary>
        /// Set only when the first page has no active orders; HasLastCompletedOrder reads it.
        /// </summary>
        private OrderListModel _lastCompletedOrder;
        private bool _isOrdersListLoaded;

        public OrdersHomeViewModel(
            ScreenViewModel parentViewModel,
            IOrdersService ordersService,
            IUserContext userContext,
            IProductsManager productsManager,
            Cart cart,
            PaymentUrlHelper paymentUrlHelper,
            Func<OrderListModel, HomeOrderItemViewModel> newItem)
            : base(parentViewModel)
        {
            _ordersService = ordersService;
            _userContext = userContext;
            _productsManager = productsManager;
            _cart = cart;
            _paymentUrlHelper = paymentUrlHelper;
            _newItem = newItem;

            // The repeat button runs through PerformDebouncingTask; the subscription ends with the
            // block's Disposables.
            RepeatLastCompletedOrderCommand
                .PerformDebouncingTask(_ => RepeatLastCompletedOrder())
                .Subscribe()
                .AddTo(Disposables);
            // Disposing the block also drops the card's subscription.
            _lastOrderSubscription.AddTo(Disposables);
        }

        public string OrdersBlockTitle => "Мои заказы";

        public string RepeatCompletedOrderText => "Повторить прошлый заказ";

        public ObservableRangeCollection<OrderItemViewModel> Orders { get; } = new ObservableRangeCollection<OrderItemViewModel>();

        public LastOrderViewModel LastOrder
        {
            get => _lastOrder;
            private set => SetProperty(ref _lastOrder, value);
        }

        public bool IsOrdersListLoaded
        {
            get => _isOrdersListLoaded;
            private set => SetProperty(ref _isOrdersListLoaded, value);
        }

        public bool HasLastCompletedOrder => _lastCompletedOrder != null;

        public UICommand RepeatLastCompletedOrderCommand { get; } = new UICommand();

        public UICommand<OrderDetailsViewModel.Parameter> NavigateToOrderDetailsCommand { get; } = new UICommand<OrderDetailsViewModel.Parameter>();

        public UICommand OnOpenCartCommand { get; } = new UICommand();

        public UICommand<CheckoutWebViewModel.Parameter> OpenPaymentCommand { get; } = new UICommand<CheckoutWebViewModel.Parameter>();

        public UICommand<IssuingAreaViewModel.Parameter> OpenIssuingZonePopupCommand { get; } = new UICommand<IssuingAreaViewModel.Parameter>();

        public UICommand<OrderItemViewModel> OpenIsArrivedPopupCommand { get; } = new UICommand<OrderItemViewModel>();

        /// <summary>
        /// Reloads the first page of orders; a signed-out user or a failed request empties the block.
        /// </summary>
        public async Task Load()
        {
            // If the user is signed out or the request fails, the list stays empty, so the card,
            // the list and the repeat button all clear.
            var orders = new List<OrderListModel>();
            if (_userContext.Authorized)
            {
                // Only the first 20 orders the service returns are considered.
                var result = await _ordersService.GetOrdersAsync(1, PageSize);
                if (result.IsSuccess)
                {
                    orders = result.Value.ToList();
                }
            }

            var active = orders.Where(IsActive).ToList();
            // For example, with no active orders and completed orders created on two different
            // days, the later one is kept; any active order clears it.
            _lastCompletedOrder = active.Count == 0
                ? orders.Where(o => o.Status == CustomerStatus.Completed || o.Status == CustomerStatus.Delivered)
                    .OrderByDescending(o => o.CreatedAt)
                    .FirstOrDefault()
                : null;

            // Exactly one active order makes a card; zero or several leave it null.
            LastOrder = active.Count == 1 ? new LastOrderViewModel(active[0]) : null;
            // The local copy ties the handler to this card even if LastOrder changes later.
            var lastOrder = LastOrder;
            // With no card, the disposable becomes null, which drops the previous card's
            // subscription.
            _lastOrderSubscription.Disposable = lastOrder?.OpenIsArrivedDialogCommand
                .Subscribe(_ => OnReadyClicked(_newItem(lastOrder.Order)));

            // Two or more active orders fill the list through the factory (three orders give three
            // items); otherwise the list is emptied.
            Orders.ReplaceRange(active.Count > 1 ? active.Select(o => (OrderItemViewModel)_newItem(o)) : Enumerable.Empty<OrderItemViewModel>());
            IsOrdersListLoaded = active.Count > 1;
            // HasLastCompletedOrder has no setter, so its change is raised by hand.
            RaisePropertyChanged(nameof(HasLastCompletedOrder));
        }

        public void OpenDetails()
        {
            // Without a card there is nothing to open.
            if (LastOrder != null)
            {
                OpenDetails(LastOrder.Order.Id);
            }
        }

        public void OpenDetails(int orderId) => NavigateToOrderDetailsCommand.Trigger(new OrderDetailsViewModel.Parameter(orderId));

        /// <summary>
        /// "I am here" on a ready order: a car pickup asks about the car, a self-pickup shows where
        /// the order is handed out.
        /// </summary>
        public void OnReadyClicked(OrderItemViewModel order)
        {
            // Car pickup gets the arrival popup with the whole item.
            if (order.DeliveryMethod == DeliveryMethod.Drive)
            {
                OpenIsArrivedPopupCommand.Trigger(order);
                return;
            }

            // Other orders open the issuing zone with the pickup point text and photos carried by
            // the list model.
            OpenIssuingZonePopupCommand.Trigger(new IssuingAreaViewModel.Parameter(
                order.OrderId, order.Order.PickupPointDescription, order.Order.PickupPointImageUrls));
        }

        /// <summary>
        /// The card's action: an order awaiting payment is paid (its payment page opens), any
        /// other is put back in the cart.
        /// </summary>
        public Task RepeatOrder()
        {
            // Payment needs both the awaiting flag and a non-empty URL; otherwise the order falls
            // through to being repeated.
            if (LastOrder?.Order is { AwaitingPayment: true } order && !string.IsNullOrEmpty(order.PaymentUrl))
            {
                OpenPaymentCommand.Trigger(_paymentUrlHelper.GetParameter(order.PaymentUrl, new[] { order.Id.ToString() }));
                return Task.CompletedTask;
            }

            // Without a card this does nothing.
            return LastOrder == null ? Task.CompletedTask : Repeat(LastOrder.Order);
        }

        /// <summary>
        /// There is nothing to repeat when the first page had active orders or no completed ones.
        /// </summary>
        private Task RepeatLastCompletedOrder() => _lastCompletedOrder == null ? Task.CompletedTask : Repeat(_lastCompletedOrder);

        /// <summary>
        /// Puts the order's lines (not replaced ones) back in the cart at their ordered quantity,
        /// then opens the cart. Lines whose product cannot be read are skipped.
        /// </summary>
        private async Task Repeat(OrderListModel order)
        {
            // Only lines without DestItemId and with a positive quantity count.
            foreach (var line in order.Products.Where(p => !p.DestItemId.HasValue && p.Qty > 0))
            {
                var product = await _productsManager.GetProductDetailAsync(line.Code);
                if (product.IsFailure)
                {
                    continue;
                }

                var offer = product.Value.CreateOffer();
                var inCart = _cart.GetFirst(offer)?.Qty ?? 0;
                // The ordered quantity is added to the cart's current one: 1 in the cart plus 2
                // ordered gives 3.
                await _cart.ChangeItemQty(offer, inCart + line.Qty);
            }

            // Opens the cart even if every line was skipped.
            OnOpenCartCommand.Trigger();
        }

        /// <summary>
        /// Ready counts as active, so a ready pickup order shows as a card or list item and is
        /// never the repeatable one.
        /// </summary>
        private static bool IsActive(OrderListModel order) =>
            order.Status == CustomerStatus.New || order.Status == CustomerStatus.InProgress || order.Status == CustomerStatus.Ready;
    }
}
