/*
 * Backs the order details screen. Start loads the order named by Parameter, and every displayed
 * property is computed from the loaded OrderModel, so one property-changed notification for all of
 * them refreshes the whole screen after each load. Until the first successful load the model is
 * null, and the properties fall back to zeros, empty strings or false. Actions (pay, cancel,
 * repeat, ready) go out through UICommands and subjects that the view subscribes to. Cancelling
 * ends by loading the order again, so the screen then shows the state the server reports.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using AsyncAwaitBestPractices;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Drive;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Ecom.Cart.ViewModels;
using Lanmerio.Common.Ecom.Extensions;
using Lanmerio.Common.Ecom.Products;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.Profile.Orders.Enums;
using Lanmerio.Common.Profile.Orders.Models;
using Lanmerio.Common.Profile.Orders.Services;

namespace Lanmerio.Common.Profile.Orders
{
    /// <summary>
    /// One order: its lines, money, receiving method and the actions the order's state allows
    /// (pay, cancel, repeat, "I have arrived").
    /// </summary>
    public class OrderDetailsViewModel : ScreenViewModel
    {
        private readonly Parameter _parameter;
        private readonly IOrdersService _ordersService;
        private readonly IOrderCancellationReasonsService _cancellationReasonsService;
        private readonly ICancelOrderManager _cancelOrderManager;
        private readonly IProductsManager _productsManager;
        private readonly Cart _cart;
        private readonly PaymentUrlHelper _paymentUrlHelper;
        private readonly IUserContext _userContext;
        private readonly IEcomImageLinkProvider _imageLinkProvider;
        private readonly DefaultErrorTranslator _errorTranslator;
        // The order may load (the model starts with the screen) before the view subscribes; the
        // last load is replayed to it.
        private readonly ReplaySubject<Unit> _onLoadOrder = new ReplaySubject<Unit>(1);
        /// <summary>
        /// A plain subject: an arrival request emitted while no view is subscribed is lost, unlike
        /// the replayed load signal.
        /// </summary>
        private readonly Subject<AskIsPersonArrivedViewModel.Parameter> _openIsArrivedDialog = new Subject<AskIsPersonArrivedViewModel.Parameter>();
        /// <summary>
        /// The last successfully loaded order; null before the first load, and a later failed load
        /// keeps the previous one.
        /// </summary>
        private OrderModel _order;
        private VisualState _state = VisualState.Loading;
        private string _errorMessage;
        private string _errorHint;
        private bool _needShowSelfPickupPoint;

        public OrderDetailsViewModel(Parameter parameter, IOrdersService ordersService, IOrderCancellationReasonsService cancellationReasonsService,
            ICancelOrderManager cancelOrderManager, IProductsManager productsManager, Cart cart, PaymentUrlHelper paymentUrlHelper,
            IUserContext userContext, IEcomImageLinkProvider imageLinkProvider, DefaultErrorTranslator errorTranslator)
        {
            _parameter = parameter;
            _ordersService = ordersService;
            _cancellationReasonsService = cancellationReasonsService;
            _cancelOrderManager = cancelOrderManager;
            _productsManager = productsManager;
            _cart = cart;
            _paymentUrlHelper = paymentUrlHelper;
            _userContext = userContext;
            _imageLinkProvider = imageLinkProvider;
            _errorTranslator = errorTranslator;
            // Pay goes through OpenPayment, which checks PaymentAvailable again; the subscription
            // ends with the screen's CloseDisposable.
            PayCommand.Subscribe(_ => OpenPayment()).AddTo(CloseDisposable);
        }

        public enum VisualState
        {
            Normal,
            Loading,
            Error
        }

        public VisualState State
        {
            get => _state;
            private set => SetProperty(ref _state, value);
        }

        public ObservableRangeCollection<OrderDetailProductItemViewModel> Products { get; } = new ObservableRangeCollection<OrderDetailProductItemViewModel>();

        public OrderItemHeaderVm HeaderViewModel { get; private set; }

        public IObservable<Unit> OnLoadOrderCommand => _onLoadOrder;

        public IObservable<AskIsPersonArrivedViewModel.Parameter> OpenIsArrivedDialogCommand => _openIsArrivedDialog;

        public UICommand<IssuingAreaViewModel.Parameter> OpenGetOrderDialog { get; } = new UICommand<IssuingAreaViewModel.Parameter>();

        public UICommand<CheckoutWebViewModel.Parameter> OpenPaymentCommand { get; } = new UICommand<CheckoutWebViewModel.Parameter>();

        public UICommand<ProductDetailsViewModel.Parameter> NavigateToProductCommand { get; } = new UICommand<ProductDetailsViewModel.Parameter>();

        public UICommand OnOpenCart { get; } = new UICommand();

        public UICommand PayCommand { get; } = new UICommand();

        public string ErrorMessage
        {
            get => _errorMessage;
            private set => SetProperty(ref _errorMessage, value);
        }

        public string ErrorHint
        {
            get => _errorHint;
            private set => SetProperty(ref _errorHint, value);
        }

        public bool NeedShowSelfPickupPoint
        {
            get => _needShowSelfPickupPoint;
            private set => SetProperty(ref _needShowSelfPickupPoint, value);
        }

        public string ErrorButtonText => "Повторить";
        public string RepeatButtonText => "Повторить заказ";
        public string CancelButtonText => "Отменить заказ";
        public string PayButtonText => "Оплатить";
        public string PointsPaymentTitle => "Оплачено баллами";
        public string SelfPickupPointTitle => "Где получить заказ";
        public string LanmerioDriveBlockTitle => "Получение в автомобиль";
        public string LanmerioDriveRecipientBlockTitle => "Получатель";
        public string LanmerioDriveMapBlockTitle => "Схема проезда";
        public string PaymentTypeLabel => "Способ оплаты";
        public string GeneralLabel => "Общие данные";
        public string WeightLabel => "Вес";
        public string QtyPriceSumLabel => "Стоимость товаров";
        public string DeliveryPriceTitle => "Доставка";
        public string GeneralPriceLabel => "Итого";
        public string OrderQtyLabel => "Количество товаров";
        public string DeliveryDateLabel => IsPickupOrder ? "Дата получения" : "Дата доставки";
        public string ReadyToReceiveButtonText => IsLanmerioDriveOrder ? "Я на месте" : "Я в зоне выдачи";

        /// <summary>
        /// A lifted comparison, so with no order loaded this is false rather than an exception.
        /// </summary>
        public bool PointsPaymentVisible => _order?.UsedPoints > 0;
        /// <summary>
        /// N0 shows the points as a whole number with the current culture's group separators; with
        /// no order loaded it shows 0.
        /// </summary>
        public string PointsPaymentValue => $"{_order?.UsedPoints ?? 0:N0}";
        public bool IsCancelButtonVisible => _order?.IsCancellationPossible == true;
        /// <summary>
        /// Both conditions are needed; OpenPayment relies on this so that it never opens the
        /// payment page without a URL.
        /// </summary>
        public bool PaymentAvailable => _order?.AwaitingPayment == true && !string.IsNullOrEmpty(_order.PaymentUrl);
        /// <summary>
        /// False for courier deliveries even when the status is Ready, because IsPickupOrder covers
        /// only self-pickup and car pickup.
        /// </summary>
        public bool IsReadyToReceive => _order?.Status == CustomerStatus.Ready && IsPickupOrder;

        public DeliveryMethod? DeliveryMethod => _order?.Delivery?.DeliveryMethod;
        public bool IsLanmerioDriveOrder => DeliveryMethod == Enums.DeliveryMethod.Drive;
        /// <summary>
        /// Car pickup counts as pickup, so the receiving-date label and the pickup block also apply
        /// to it.
        /// </summary>
        public bool IsPickupOrder => DeliveryMethod == Enums.DeliveryMethod.BySelf || IsLanmerioDriveOrder;

        /// <summary>
        /// Skips a missing or empty first or last name so that no stray space appears; with only a
        /// first name the result is that name alone, and with no profile it is empty.
        /// </summary>
        public string UserName => string.Join(" ", new[] { _userContext.Profile?.FirstName, _userContext.Profile?.LastName }.Where(s => !string.IsNullOrEmpty(s)));
        public string PaymentTypeText => _order?.PaymentMethod == PaymentMethod.Offline ? "При получении" : "Онлайн";
        /// <summary>
        /// The total weight is the sum of weight times quantity over the lines. For example, lines
        /// of 0.5 × 3 and 1.2 × 1 give 2.70 кг, formatted as N2 in the current culture.
        /// </summary>
        public string WeightText => $"{_order?.Delivery?.Products.Sum(p => p.Weight * p.Qty) ?? 0:N2} кг";
        public string QtyPriceSumText => $"{_order?.ProductsOnlyPrice ?? 0:C2}";
        /// <summary>
        /// A zero, negative or missing delivery price shows as free; a positive one is formatted as
        /// currency in the current culture.
        /// </summary>
        public string DeliveryPriceText => _order?.DeliveryPrice > 0 ? $"{_order.DeliveryPrice:C2}" : "Бесплатно";
        public string GeneralPriceText => $"{_order?.Price ?? 0:C2}";
        /// <summary>
        /// Counts lines with a positive quantity, not units: two lines with quantities 3 and 0 give
        /// 1.
        /// </summary>
        public string OrderQtyText => $"{_order?.Delivery?.Products.Count(p => p.Qty > 0) ?? 0}";
        /// <summary>
        /// Any method other than the three named ones, including no order loaded, reads as plain
        /// delivery.
        /// </summary>
        public string DeliveryMethodLabel => DeliveryMethod switch
        {
            Enums.DeliveryMethod.BySelf => "Самовывоз",
            Enums.DeliveryMethod.Drive => "Получение в автомобиль",
            Enums.DeliveryMethod.ExpressDelivery => "Экспресс-доставка",
            _ => "Доставка"
        };
        /// <summary>
        /// Trim drops the trailing space when DeliveryTime is null or empty.
        /// </summary>
        public string DeliveryDateText => _order?.Delivery == null ? string.Empty : $"{_order.Delivery.DeliveryDate:dd MMMM} {_order.Delivery.DeliveryTime}".Trim();
        public string ShopAddressText => _order?.Shop?.Address ?? string.Empty;
        public string ShopNameText => _order?.Shop?.Name ?? string.Empty;
        public string CarPickupAddress => ShopAddressText;
        public string DeliveryAddressText => _order?.Delivery?.Address ?? string.Empty;
        /// <summary>
        /// A link is built only when the pickup point has an image id; otherwise the value is null.
        /// </summary>
        public string ShopImage => _order?.SelfPickupPointInfo?.ImageId is { } id ? _imageLinkProvider.BuildLink(id) : null;
        /// <summary>
        /// Prefers the pickup point's own description and falls back to the shop's pickup
        /// description.
        /// </summary>
        public string Description => _order?.SelfPickupPointInfo?.Description ?? _order?.Shop?.PickupDescription;
        /// <summary>
        /// Never null, so LoadOrder can read Count without a check.
        /// </summary>
        public List<string> PickupPointImages => _order?.Shop?.PickupPhotoUrls ?? new List<string>();

        public override async Task Start()
        {
            await base.Start();
            // Start completes only after the first load attempt has finished.
            await LoadOrder();
        }

        public async Task LoadOrder()
        {
            // Shows the loading state on every load, including the reload after cancelling.
            State = VisualState.Loading;
            var result = await _ordersService.GetOrderAsync(_parameter.OrderId);
            // On failure, the translator returns the message and hint as a pair, and the
            // previously loaded order stays in place.
            if (result.IsFailure)
            {
                (ErrorMessage, ErrorHint) = _errorTranslator.Translate(result.Error);
                State = VisualState.Error;
                return;
            }

            _order = result.Value;
            // The header gets a list-style model built from the detail order, the same model type
            // the orders list uses.
            HeaderViewModel = new OrderItemHeaderVm(new OrderListModel
            {
                Id = _order.Id,
                Number = _order.Number,
                CreatedAt = _order.CreatedAt,
                Status = _order.Status,
                Products = _order.Delivery?.Products ?? new List<ProductModel>()
            });
            // ReplaceRange swaps all lines at once; an order without delivery data shows no lines.
            Products.ReplaceRange((_order.Delivery?.Products ?? new List<ProductModel>())
                .Select(p => new OrderDetailProductItemViewModel(p, _imageLinkProvider)));
            // This must run after _order is set, because IsPickupOrder, PickupPointImages and
            // Description all read it. The block appears only for pickup orders that have photos
            // or a description.
            NeedShowSelfPickupPoint = IsPickupOrder && (PickupPointImages.Count > 0 || !string.IsNullOrEmpty(Description));
            // An empty property name tells bindings that every property changed, which refreshes
            // all the computed properties above.
            RaisePropertyChanged(string.Empty);
            State = VisualState.Normal;
            // Signalled last, so a subscriber sees the finished state; the replay subject keeps
            // this signal for a view that subscribes later.
            _onLoadOrder.OnNext(Unit.Default);
        }

        /// <summary>
        /// Starts a load without awaiting it; its exceptions do not reach the caller.
        /// </summary>
        public void ReloadOrder() => LoadOrder().SafeFireAndForget();

        public void OnClick(OrderDetailProductItemViewModel item) =>
            NavigateToProductCommand.Trigger(new ProductDetailsViewModel.Parameter(item.Code));

        public void TapOnReadyButton()
        {
            // There is nothing to act on before the first successful load.
            if (_order == null)
            {
                return;
            }

            if (IsLanmerioDriveOrder)
            {
                // Car pickup asks whether the person has arrived, through the subject the view
                // listens to.
                _openIsArrivedDialog.OnNext(new AskIsPersonArrivedViewModel.Parameter(_order.Id));
                return;
            }

            // Other orders open the issuing area with the same description and photos that the
            // pickup block shows.
            OpenGetOrderDialog.Trigger(new IssuingAreaViewModel.Parameter(_order.Id, Description, PickupPointImages));
        }

        /// <summary>
        /// Puts the order's lines (not cancelled ones) back in the cart at their ordered quantity,
        /// then opens the cart. Lines whose product cannot be read are skipped.
        /// </summary>
        public async Task RepeatOrder()
        {
            // Only lines without DestItemId and with a positive quantity are added.
            foreach (var line in (_order?.Delivery?.Products ?? new List<ProductModel>()).Where(p => !p.DestItemId.HasValue && p.Qty > 0))
            {
                // Products are read one at a time, in line order.
                var product = await _productsManager.GetProductDetailAsync(line.Code);
                if (product.IsFailure)
                {
                    continue;
                }

                var offer = product.Value.CreateOffer();
                // The ordered quantity is added to what the cart already holds: 2 in the cart and
                // 3 ordered sets 5.
                var inCart = _cart.GetFirst(offer)?.Qty ?? 0;
                await _cart.ChangeItemQty(offer, inCart + line.Qty);
            }

            // The cart opens even when every line was skipped or the order had none.
            OnOpenCart.Trigger();
        }

        public async Task CancelOrder()
        {
            if (_order == null)
            {
                return;
            }

            // An order already known here as non-cancellable gets the explanation without any
            // question.
            if (!_order.IsCancellationPossible)
            {
                await _cancelOrderManager.ShowOrderCannotBeCanceled();
                return;
            }

            var answer = await _cancelOrderManager.AskDoYouWantToCancelOrder();
            // Any of the three agreement answers continues; every other answer stops silently.
            if (answer != AgreeState.Agree && answer != AgreeState.Yes && answer != AgreeState.Approved)
            {
                return;
            }

            var reasons = await _cancellationReasonsService.GetOrderCancellationReasonsAsync();
            if (reasons.IsFailure)
            {
                // With no reasons to choose from, the flow stops without a message.
                return;
            }

            var reason = await _cancelOrderManager.AskForOrderCancellationReason(reasons.Value);
            // A null reason stops the flow without a request.
            if (reason == null)
            {
                return;
            }

            // The shop refuses an order it no longer lets be cancelled (it changed meanwhile).
            var cancel = await _ordersService.CancelOrderAsync(_order.Id, reason.CancellationReason.Id, reason.Commentary);
            // Only this error kind gets the message; other failures and success go straight to the
            // reload.
            if (cancel.IsFailure && cancel.Error is NoDataError)
            {
                await _cancelOrderManager.ShowOrderCannotBeCanceled();
            }

            // Reloading after any outcome brings the status and IsCancellationPossible up to date.
            await LoadOrder();
        }

        private void OpenPayment()
        {
            if (PaymentAvailable)
            {
                // The order id goes to the helper as its only extra argument, as a string.
                OpenPaymentCommand.Trigger(_paymentUrlHelper.GetParameter(_order.PaymentUrl, new[] { _order.Id.ToString() }));
            }
        }

        /// <summary>
        /// Navigation argument naming the order to open.
        /// </summary>
        public class Parameter
        {
            public Parameter(int orderId)
            {
                OrderId = orderId;
            }

            public int OrderId { get; }
        }
    }
}
