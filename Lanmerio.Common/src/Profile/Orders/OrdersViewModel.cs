using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Profile.Orders.Enums;
using Lanmerio.Common.Profile.Orders.Models;
using Lanmerio.Common.Profile.Orders.Services;

namespace Lanmerio.Common.Profile.Orders
{
    /// <summary>
    /// The orders list. Several orders ready in one store form a group card whose button says the
    /// shopper has come for them all.
    /// </summary>
    public class OrdersViewModel : ScreenViewModel
    {
        private const int PageSize = 20;

        private readonly IOrdersService _ordersService;
        private readonly IErrorTranslator _errorTranslator;
        private readonly Func<OrderListModel, OrderItemViewModel> _newItem;
        private readonly List<OrderListModel> _loadedOrders = new List<OrderListModel>();
        private int _loadedPages;
        private bool _hasMorePages = true;
        private bool _isLoadingPage;
        private VisualState _state = VisualState.InProgress;
        private string _errorTitle = string.Empty;
        private string _errorMessage = string.Empty;

        public OrdersViewModel(IOrdersService ordersService, IErrorTranslator errorTranslator,
            Func<OrderListModel, OrderItemViewModel> newItem)
        {
            _ordersService = ordersService;
            _errorTranslator = errorTranslator;
            _newItem = newItem;
        }

        protected override string ScreenName => "Orders";

        public string Title => "Мои заказы";

        public string EmptyText => "У вас пока нет заказов";

        public string RetryButtonText => "Повторить";

        /// <summary>
        /// The rows of the list: a row of several orders is the group card of orders ready in one
        /// store; every other order is a row of its own.
        /// </summary>
        public ObservableRangeCollection<List<OrderItemViewModel>> OrderRows { get; } = new ObservableRangeCollection<List<OrderItemViewModel>>();

        public VisualState State
        {
            get => _state;
            private set => SetProperty(ref _state, value);
        }

        public string ErrorTitle
        {
            get => _errorTitle;
            private set => SetProperty(ref _errorTitle, value);
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            private set => SetProperty(ref _errorMessage, value);
        }

        public override async Task Start()
        {
            await base.Start();
            await Reload();
        }

        /// <summary>
        /// Loads the list again from its first page (on start and on retry).
        /// </summary>
        public async Task Reload()
        {
            State = VisualState.InProgress;
            _loadedOrders.Clear();
            _loadedPages = 0;
            _hasMorePages = true;

            var error = await LoadNextPageAsync();
            if (error != null)
            {
                (ErrorTitle, ErrorMessage) = _errorTranslator.Translate(error);
                State = VisualState.Error;
                return;
            }

            State = _loadedOrders.Count == 0 ? VisualState.Empty : VisualState.Default;
        }

        /// <summary>
        /// Loads the next page once the list is scrolled to its end; a failed page leaves the rows
        /// shown as they are.
        /// </summary>
        public async Task LoadMore()
        {
            if (State != VisualState.Default)
            {
                return;
            }

            await LoadNextPageAsync();
        }

        private async Task<Base.Errors.Domain.DomainError> LoadNextPageAsync()
        {
            if (_isLoadingPage || !_hasMorePages)
            {
                return null;
            }

            _isLoadingPage = true;
            try
            {
                var result = await _ordersService.GetOrdersAsync(_loadedPages + 1, PageSize);
                if (result.IsFailure)
                {
                    return result.Error;
                }

                _loadedPages++;
                _hasMorePages = result.Value.Count == PageSize;
                _loadedOrders.AddRange(result.Value);
                OrderRows.ReplaceRange(BuildRows(_loadedOrders));
                return null;
            }
            finally
            {
                _isLoadingPage = false;
            }
        }

        /// <summary>
        /// Orders ready for pickup in one store, when there are several, go first as one group card;
        /// the others follow newest first, the first order of each day carrying the date header.
        /// </summary>
        private List<List<OrderItemViewModel>> BuildRows(IEnumerable<OrderListModel> orders)
        {
            var readyGroups = orders
                .Where(o => o.Status == CustomerStatus.Ready
                            && (o.DeliveryMethod == DeliveryMethod.BySelf || o.DeliveryMethod == DeliveryMethod.Drive))
                .GroupBy(o => o.StoreAddress ?? o.StoreName ?? string.Empty)
                .Where(g => g.Count() > 1)
                .Select(g => g.Select(_newItem).ToList())
                .ToList();
            var grouped = new HashSet<int>(readyGroups.SelectMany(g => g).Select(o => o.OrderId));

            var rows = new List<List<OrderItemViewModel>>(readyGroups);
            DateTime? lastDay = null;
            foreach (var order in orders.Where(o => !grouped.Contains(o.Id)).OrderByDescending(o => o.CreatedAt))
            {
                var item = _newItem(order);
                item.IsShowHeader = lastDay != order.CreatedAt.Date;
                lastDay = order.CreatedAt.Date;
                rows.Add(new List<OrderItemViewModel> { item });
            }

            return rows;
        }

        public UICommand<OrderDetailsViewModel.Parameter> NavigateToOrderDetailsCommand { get; } = new UICommand<OrderDetailsViewModel.Parameter>();

        public UICommand<IssuingAreaViewModel.Parameter> OpenIssuingZonePopupCommand { get; } = new UICommand<IssuingAreaViewModel.Parameter>();

        public UICommand<OrderItemViewModel> OpenIsArrivedPopupCommand { get; } = new UICommand<OrderItemViewModel>();

        public void NavigateToDetails(OrderItemViewModel order) =>
            NavigateToOrderDetailsCommand.Trigger(new OrderDetailsViewModel.Parameter(order.OrderId));

        /// <summary>
        /// "Get the orders" on a group card: a car pickup among them asks about the car, otherwise
        /// the pickup point of the first order shows where the orders are handed out.
        /// </summary>
        public void OnGetOrderClick(List<OrderItemViewModel> orders)
        {
            if (orders == null || orders.Count == 0)
            {
                return;
            }

            var drive = orders.FirstOrDefault(o => o.DeliveryMethod == DeliveryMethod.Drive);
            if (drive != null)
            {
                OpenIsArrivedPopupCommand.Trigger(drive);
                return;
            }

            var first = orders[0];
            OpenIssuingZonePopupCommand.Trigger(new IssuingAreaViewModel.Parameter(
                first.OrderId, first.Order.PickupPointDescription, first.Order.PickupPointImageUrls));
        }
    }
}
