/*
 * Backs the screen shown after checkout when an order is still unpaid. Start loads every order id
 * from the Parameter at once, keeps the first successful one awaiting payment and closes the
 * screen if none qualifies. Otherwise it fills the title, price and receiving texts. That order is
 * kept in _unpaidOrder, and OrderId and PaymentUrl are derived from it. The return-to-payment,
 * cancel and close flows re-fetch the order before acting. OpenPaymentCommand, OpenOrdersCommand,
 * ReturnToCheckoutCommand and ReturnToCartCommand are only triggered in this class, never
 * subscribed to here. State switches to InProgress around server calls and back to
 * OrderNotPaidAdded afterwards.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using static Lanmerio.Common.Analytics.AppAnalytics;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Navigation;
using Lanmerio.Common.Profile.Orders;
using Lanmerio.Common.Profile.Orders.Enums;
using Lanmerio.Common.Profile.Orders.Models;
using Lanmerio.Common.Profile.Orders.Services;
using DryIoc;

namespace Lanmerio.Common.Ecom.Cart.ViewModels
{
    public class CheckoutOrderNotPaidViewModel : ScreenViewModel
    {
        private readonly Parameter _parameter;
        private readonly IOrdersService _ordersService;
        private readonly ICancelOrderManager _cancelOrderManager;
        private readonly IOrderCancellationReasonsService _orderCancellationReasonsService;
        private readonly INavigationService _navigationService;
        private readonly IInfoMessageService _infoMessageService;
        private readonly CheckoutService _checkoutService;
        private readonly PaymentUrlHelper _paymentUrlHelper;

        /// <summary>
        /// Stays null until Start accepts an order, and stays null for good when Start closes the
        /// screen early.
        /// </summary>
        private OrderModel _unpaidOrder;

        private string PaymentUrl => _unpaidOrder?.PaymentUrl ?? string.Empty;
        /// <summary>
        /// Gives 0 when no order was accepted, so any request made before Start finishes uses id 0.
        /// </summary>
        private int OrderId => _unpaidOrder?.Id ?? 0;
        public override bool TabBarVisible => false;

        public UICommand ReturnToPaymentCommand { get; } = new UICommand();
        /// <summary>
        /// Its payload is built by PaymentUrlHelper from the payment URL and the original order
        /// ids.
        /// </summary>
        public UICommand<CheckoutWebViewModel.Parameter> OpenPaymentCommand { get; } = new UICommand<CheckoutWebViewModel.Parameter>();
        public UICommand CancelOrderCommand { get; } = new UICommand();
        public UICommand OpenOrdersCommand { get; } = new UICommand();
        public UICommand CloseCommand { get; } = new UICommand();
        public UICommand CloseButtonClickCommand { get; } = new UICommand();
        public UICommand ReturnToCheckoutCommand { get; } = new UICommand();
        public UICommand ReturnToCartCommand { get; } = new UICommand();

        public CheckoutOrderNotPaidViewModel(Parameter parameter,
            IOrdersService ordersService,
            PaymentUrlHelper paymentUrlHelper,
            ICancelOrderManager cancelOrderManager,
            IOrderCancellationReasonsService orderCancellationReasonsService,
            INavigationService navigationService,
            IInfoMessageService infoMessageService,
            CheckoutService checkoutService)
        {
            _parameter = parameter;
            _ordersService = ordersService;
            _paymentUrlHelper = paymentUrlHelper;
            _cancelOrderManager = cancelOrderManager;
            _navigationService = navigationService;
            _infoMessageService = infoMessageService;
            _orderCancellationReasonsService = orderCancellationReasonsService;
            _checkoutService = checkoutService;
            
            // @formatter:off
            ReturnToPaymentCommand
                .PerformDebouncingTask(async _ =>
                {
                    // Debounced so repeated taps start one check. It re-fetches the order because
                    // the payment window may have ended since Start.
                    AppMetrica.TrackEvent("pendingOrderClick", (_unpaidOrder?.Number ?? string.Empty, "backToPayPage"));
                    State = VisualState.InProgress;
                    var orderData = await _ordersService.GetOrderAsync(OrderId);
                    // A failed fetch and an order no longer awaiting payment are treated alike: an
                    // "expired" snackbar, then the normal close path.
                    if (orderData.IsFailure || !orderData.Value.AwaitingPayment)
                    {
                        State = VisualState.OrderNotPaidAdded;
                        _infoMessageService.ShowSnackbar("Срок оплаты истек", SnackbarImage.Error);
                        CloseCommand.Trigger();
                        return;
                    }

                    // Every id from the Parameter is passed, not only the id of the unpaid order.
                    OpenPaymentCommand.Trigger(_paymentUrlHelper.GetParameter(PaymentUrl, _parameter.OrderIds));
                    State = VisualState.OrderNotPaidAdded;
                })
                .Subscribe()
                .AddTo(CloseDisposable);

            CancelOrderCommand
                .PerformDebouncingTask(_ =>
                {
                    AppMetrica.TrackEvent("pendingOrderClick", (_unpaidOrder?.Number ?? string.Empty, "cancelOrder"));
                    return CancelOrder();
                })
                .Subscribe()
                .AddTo(CloseDisposable);

            // Close is debounced so the close logic does not run twice for one close.
            CloseCommand
                .PerformDebouncingTask(Close)
                .Subscribe()
                .AddTo(CloseDisposable);
            
            // Not debounced itself. It forwards to the debounced CloseCommand first and then logs
            // the click.
            CloseButtonClickCommand
                .Subscribe(_ =>
                {
                    CloseCommand.Trigger();
                    AppMetrica.TrackEvent("pendingOrderClick", (_unpaidOrder?.Number ?? string.Empty, "close"));
                })
                .AddTo(CloseDisposable);
            // @formatter:on
        }

        public class Parameter
        {
            /// <summary>
            /// Thanks to params, a single id can be passed directly; the ids stay strings and are
            /// only sent on to GetOrderAsync.
            /// </summary>
            public Parameter(params string[] orderIds)
            {
                OrderIds = orderIds;
            }

            public string[] OrderIds { get; }
        }

        public enum VisualState
        {
            OrderNotPaidAdded,
            InProgress,
            Error
        }

        /// <summary>
        /// Starts as InProgress so a progress view shows before Start has loaded anything.
        /// </summary>
        private VisualState _state = VisualState.InProgress;

        /// <summary>
        /// Raises PropertyChanged only on a real change. The text properties below follow the same
        /// rule, comparing with InvariantCulture.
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
                RaisePropertyChanged();
            }
        }

        private string _titleText = string.Empty;

        public string TitleText
        {
            get => _titleText;
            private set
            {
                if (string.Equals(_titleText, value, StringComparison.InvariantCulture))
                {
                    return;
                }

                _titleText = value;
                RaisePropertyChanged();
            }
        }

        public string ReturnToPaymentText => "Вернуться к оплате";

        private bool _cancelOrderAvailable;

        /// <summary>
        /// Set from the order's IsCancellationPossible in Start. CancelOrder clears it when a fresh
        /// check says cancellation is no longer possible.
        /// </summary>
        public bool CancelOrderAvailable
        {
            get => _cancelOrderAvailable;
            private set
            {
                if (_cancelOrderAvailable == value)
                {
                    return;
                }

                _cancelOrderAvailable = value;
                RaisePropertyChanged();
            }
        }

        public string CancelOrderText => "Отменить заказ";
        public string OrderPriceTitle => "Стоимость заказа";

        private string _orderPriceText = string.Empty;

        public string OrderPriceText
        {
            get => _orderPriceText;
            private set
            {
                if (string.Equals(_orderPriceText, value, StringComparison.InvariantCulture))
                {
                    return;
                }

                _orderPriceText = value;
                RaisePropertyChanged();
            }
        }

        private string _receiveMethodTitle = string.Empty;

        public string ReceiveMethodTitle
        {
            get => _receiveMethodTitle;
            private set
            {
                if (string.Equals(_receiveMethodTitle, value, StringComparison.InvariantCulture))
                {
                    return;
                }

                _receiveMethodTitle = value;
                RaisePropertyChanged();
            }
        }

        private string _receiveMethodText = string.Empty;

        public string ReceiveMethodText
        {
            get => _receiveMethodText;
            private set
            {
                if (string.Equals(_receiveMethodText, value, StringComparison.InvariantCulture))
                {
                    return;
                }

                _receiveMethodText = value;
                RaisePropertyChanged();
            }
        }

        private string _receiveTimeTitle = string.Empty;

        public string ReceiveTimeTitle
        {
            get => _receiveTimeTitle;
            private set
            {
                if (string.Equals(_receiveTimeTitle, value, StringComparison.InvariantCulture))
                {
                    return;
                }

                _receiveTimeTitle = value;
                RaisePropertyChanged();
            }
        }

        private string _receiveTimeText = string.Empty;

        public string ReceiveTimeText
        {
            get => _receiveTimeText;
            private set
            {
                if (string.Equals(_receiveTimeText, value, StringComparison.InvariantCulture))
                {
                    return;
                }

                _receiveTimeText = value;
                RaisePropertyChanged();
            }
        }

        public string InfoText =>
            "В неоплаченном заказе могут быть заморожены ваши баллы или промокод. Отмените заказ для возврата баллов или попыток применения промокода.";

        /// <summary>
        /// InProgress is set before base.Start so the screen never shows empty texts while loading.
        /// </summary>
        public override async Task Start()
        {
            State = VisualState.InProgress;
            await base.Start();

            // Task.WhenAll keeps input order, so "first" follows the Parameter's id order and
            // failed fetches are dropped. For example, with ids ["a","b"], where a is paid and b
            // awaits payment, b is chosen.
            var unpaidOrder = (await Task.WhenAll(_parameter.OrderIds
                    .Select(orderId => _ordersService.GetOrderAsync(orderId))))
                .Where(o => o.IsSuccess)
                .Select(o => o.Value)
                .FirstOrDefault(o => o.AwaitingPayment);
            
            // Если в запросе пришел неоплаченный заказ с оплатой офлайн, 
            // то PaymentUrl вернется пустым, соответсвенно пейджу не отображаем
            // Также не отображаем пейдж если прошло 15 минут или больше
            if (unpaidOrder == null || 
                unpaidOrder.PaymentMethod == PaymentMethod.Offline ||
                DateTime.UtcNow.UTCToMoscow() - unpaidOrder.CreatedAt >= TimeSpan.FromMinutes(15) ||
                string.IsNullOrWhiteSpace(unpaidOrder.PaymentUrl))
            {
                // _unpaidOrder is still null at this point, so Close sends the user straight back
                // to the cart. The age check compares converted Moscow time with CreatedAt, so it
                // relies on CreatedAt being in that same zone.
                CloseCommand.Trigger();
                return;
            }

            // Only an order that passed every check above is stored.
            _unpaidOrder = unpaidOrder;

            TitleText = $"Заказ №{unpaidOrder.Number} не оплачен";

            CancelOrderAvailable = unpaidOrder.IsCancellationPossible;

            // "N2" gives two decimals with group separators in the current culture. The text can
            // say "online" because offline-payment orders were rejected above.
            OrderPriceText = $"{unpaidOrder.Price:N2} ₽, оплата онлайн";

            // The three helpers below switch on DeliveryMethod and return an empty string for
            // unmapped methods; order.Delivery must be non-null.
            ReceiveMethodTitle = GetReceiveMethodTitle(unpaidOrder);

            ReceiveMethodText = GetReceiveMethodText(unpaidOrder);

            ReceiveTimeTitle = GetReceiveTimeTitle(unpaidOrder);

            ReceiveTimeText = GetReceiveTimeText(unpaidOrder);

            AppMetrica.TrackEvent("pendingOrderView", (unpaidOrder.Number,
                CancelOrderAvailable ? "cancelButtonActive" : "cancelButtonNotActive"));

            State = VisualState.OrderNotPaidAdded;
        }

        /// <summary>
        /// Drive has its own shop title, while the two delivery kinds differ only in the word
        /// "express".
        /// </summary>
        private string GetReceiveMethodTitle(OrderModel order)
        {
            return order.Delivery.DeliveryMethod switch
            {
                DeliveryMethod.BySelf => "Магазин для самовывоза",
                DeliveryMethod.Drive => "Магазин для получения Гиперион Авто",
                DeliveryMethod.Delivery => "Адрес доставки",
                DeliveryMethod.ExpressDelivery => "Адрес экспресс-доставки",
                _ => string.Empty
            };
        }

        /// <summary>
        /// Both pickup kinds read order.Shop, so Shop must be non-null for them, while both
        /// delivery kinds read the delivery address.
        /// </summary>
        private string GetReceiveMethodText(OrderModel order)
        {
            return order.Delivery.DeliveryMethod switch
            {
                DeliveryMethod.BySelf => order.Shop.Address,
                DeliveryMethod.Drive => order.Shop.Address,
                DeliveryMethod.Delivery => order.Delivery.Address,
                DeliveryMethod.ExpressDelivery => order.Delivery.Address,
                _ => string.Empty
            };
        }

        private string GetReceiveTimeTitle(OrderModel order)
        {
            return order.Delivery.DeliveryMethod switch
            {
                DeliveryMethod.BySelf => "Дата и время самовывоза",
                DeliveryMethod.Drive => "Дата и время получения",
                DeliveryMethod.Delivery => "Дата и время доставки",
                DeliveryMethod.ExpressDelivery => "Дата и время доставки",
                _ => string.Empty
            };
        }

        private string GetReceiveTimeText(OrderModel order)
        {
            _ = order.Delivery.DeliveryMethod;
            // "M" gives day and month, and "dddd" gives the full weekday name, both in the current
            // culture. DeliveryTime is appended as it is.
            return $"{order.Delivery.DeliveryDate:M}, {order.Delivery.DeliveryDate:dddd}, {order.Delivery.DeliveryTime}";
        }

        /// <summary>
        /// A staged flow: re-check, confirm, choose a reason, cancel, report. Each early exit logs
        /// "cancellationAborted", and only success logs "canceled".
        /// </summary>
        private async Task CancelOrder()
        {
            // Guards against a tap while the button is disabled.
            if (!CancelOrderAvailable)
            {
                return;
            }

            State = VisualState.InProgress;

            // Проверяем, что заказ еще можно отменить
            var orderData = await _ordersService.GetOrderAsync(OrderId);
            // A failed fetch also counts as not cancellable, and the button is disabled for the
            // rest of the screen's life. The dialog's answer is ignored here, unlike in
            // DoCallToSupport.
            if (orderData.IsFailure || !orderData.Value.IsCancellationPossible)
            {
                CancelOrderAvailable = false;
                State = VisualState.OrderNotPaidAdded;
                await _cancelOrderManager.ShowOrderCannotBeCanceled();
                AppMetrica.TrackEvent("pendingOrderCancel", (_unpaidOrder?.Number ?? string.Empty, "cancellationAborted"));
                return;
            }

            // The screen leaves the progress state before the confirmation prompt is shown.
            State = VisualState.OrderNotPaidAdded;

            // Если выбрал не отменять заказ, то выходим
            var doCancelResult = await _cancelOrderManager.AskDoYouWantToCancelOrder();
            // Any answer other than Yes aborts.
            if (doCancelResult != AgreeState.Yes)
            {
                AppMetrica.TrackEvent("pendingOrderCancel", (_unpaidOrder?.Number ?? string.Empty, "cancellationAborted"));
                return;
            }

            // Цепляем список причин
            var cancellationReasonsResult = await _orderCancellationReasonsService.GetOrderCancellationReasonsAsync();
            // Without a reason list cancellation cannot go on, so the support-call offer is shown
            // instead.
            if (cancellationReasonsResult.IsFailure)
            {
                await DoCallToSupport();
                AppMetrica.TrackEvent("pendingOrderCancel", (_unpaidOrder?.Number ?? string.Empty, "cancellationAborted"));
                return;
            }

            var askForOrderCancellationReason =
                await _cancelOrderManager.AskForOrderCancellationReason(cancellationReasonsResult.Value);
            // A null result means no reason was chosen.
            if (askForOrderCancellationReason == null)
            {
                AppMetrica.TrackEvent("pendingOrderCancel", (_unpaidOrder?.Number ?? string.Empty, "cancellationAborted"));
                return;
            }

            State = VisualState.InProgress;

            // Тригерим отмену с номером причины
            var orderCancellationResult =
                await _ordersService.CancelOrderAsync(OrderId, askForOrderCancellationReason.CancellationReason.Id,
                    askForOrderCancellationReason.Commentary);
            if (orderCancellationResult.IsFailure)
            {
                State = VisualState.OrderNotPaidAdded;
                await DoCallToSupport();
                AppMetrica.TrackEvent("pendingOrderCancel", (_unpaidOrder?.Number ?? string.Empty, "cancellationAborted"));
                return;
            }
            AppMetrica.TrackEvent("pendingOrderCancel", (_unpaidOrder?.Number ?? string.Empty, "canceled"));

            // Логика SnackBar'a с оповещением об отмене
            var message = new System.Text.StringBuilder();
            // The number comes from the re-fetched order data, not from _unpaidOrder.
            message.Append($"Заказ №{orderData.Value.Number} отменен");
            // A refund adds a second line to the snackbar.
            if (orderCancellationResult.Value.GotRefund)
            {
                message.AppendLine();
                message.Append("Деньги уже возвращены на вашу карту");
            }

            _infoMessageService.ShowSnackbar(message.ToString(), SnackbarImage.Success);

            // After a successful cancel the flow goes to the order list instead of closing.
            OpenOrdersCommand.Trigger();

            State = VisualState.OrderNotPaidAdded;
        }

        /// <summary>
        /// Reuses the cannot-be-canceled dialog as a support offer; only Yes starts the support
        /// call.
        /// </summary>
        private async Task DoCallToSupport()
        {
            var callResult = await _cancelOrderManager.ShowOrderCannotBeCanceled();
            if (callResult == AgreeState.Yes)
            {
                _navigationService.CallToLanmerioSupport();
            }
        }

        /// <summary>
        /// Picks where the user lands: the cart when nothing was loaded or the cart changed, and
        /// checkout otherwise.
        /// </summary>
        private async Task Close()
        {
            if (_unpaidOrder == null)
            {
                ReturnToCartCommand.Trigger();
                return;
            }
    
            State = VisualState.InProgress;
            // Asks for checkout data with the order's delivery method as an int and an empty
            // second argument.
            var data = await _checkoutService.GetData(new CheckoutDataRequest((int)_unpaidOrder.Delivery.DeliveryMethod, string.Empty));
            if (data.IsFailure)
            {
                ReturnToCartCommand.Trigger();
                State = VisualState.OrderNotPaidAdded;
                return;
            }

            // A null ExistingOrder counts as a changed cart, so only an explicit false returns the
            // user to checkout.
            if (data.Value.Data.ExistingOrder?.CartChanged ?? true)
            {
                ReturnToCartCommand.Trigger();
            }
            else
            {
               ReturnToCheckoutCommand.Trigger();
            }

            State = VisualState.OrderNotPaidAdded;
        }
    }
}
