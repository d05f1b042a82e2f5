/*
 * Models the filter header of the purchase feed and the filter entries it lists. HeaderViewModel
 * holds the list of filter items and the currently active one; both can only be set from inside
 * the assembly, and each change raises a notification. Each FilterItemViewModel groups one or more
 * loyalty operation types under a single display name. When a feed item is selected through it,
 * the filter passes that item and its position to the handler given at construction. Nothing here
 * changes ActiveFilter or IsSelected in response to a selection; the handler's owner has to do
 * that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.LoyaltyProgram.ViewModels.Abstract;
using Lanmerio.Common.LoyaltyProgram.Enums;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase.FeedItems
{
    public class HeaderViewModel : FeedItemViewModel
    {
        private IEnumerable<FilterItemViewModel> _filters;
        private FilterItemViewModel _activeFilter;

        public HeaderViewModel()
        {
            // An empty array rather than null, so Filters can be enumerated before any filters are
            // assigned.
            Filters = new FilterItemViewModel[0];
        }

        public string OperationType => "Тип операции";

        public IEnumerable<FilterItemViewModel> Filters
        {
            get => _filters;
            internal set
            {
                // For arrays and lists this is reference equality, so assigning a new collection
                // with the same contents still raises the notification.
                if (Equals(Filters, value))
                {
                    return;
                }

                _filters = value;
                RaisePropertyChanged(nameof(Filters));
            }
        }

        public FilterItemViewModel ActiveFilter
        {
            get => _activeFilter;
            internal set
            {
                if (Equals(_activeFilter, value))
                {
                    return;
                }

                _activeFilter = value;
                RaisePropertyChanged(nameof(ActiveFilter));
            }
        }
    }

    public class FilterItemViewModel : FeedItemViewModel
    {
        private readonly Action<FilterItemViewModel, int> _itemSelectedHandler;

        /// <summary>
        /// operationTypes is a params array, so callers can list several types that share one
        /// filter; with no types, reading OperationTypeName throws because First finds no element.
        /// </summary>
        public FilterItemViewModel(Action<FilterItemViewModel, int> itemSelectedHandler, params QualifiedLoyaltyOperationType[] operationTypes)
        {
            _itemSelectedHandler = itemSelectedHandler;
            OperationTypes = operationTypes;
        }

        public QualifiedLoyaltyOperationType[] OperationTypes { get; }

        /// <summary>
        /// Only the first type is named: a filter built with PointsRecieved and PointsGivenAway
        /// takes PointsRecieved's label, which is the same transfer label the second would give.
        /// </summary>
        public string OperationTypeName => GetName(OperationTypes.First());

        private bool _isSelected;

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value)
                {
                    return;
                }

                _isSelected = value;
                RaisePropertyChanged(nameof(IsSelected));
            }
        }

        /// <summary>
        /// Several types map to one shared label, so grouped filters show a single name; Undefined
        /// gets the "all" label and any unlisted value gets an empty string.
        /// </summary>
        private string GetName(QualifiedLoyaltyOperationType operationType)
        {
            switch (operationType)
            {
                case QualifiedLoyaltyOperationType.Purchase:
                    return "Покупка";
                case QualifiedLoyaltyOperationType.Order:
                    return "Заказ";
                case QualifiedLoyaltyOperationType.PointsRecieved:
                case QualifiedLoyaltyOperationType.PointsGivenAway:
                    return "Перевод и получение баллов";
                case QualifiedLoyaltyOperationType.PointsCorrected:
                    return "Корректировка баллов";
                case QualifiedLoyaltyOperationType.PointsExpired:
                    return "Сгорание баллов";
                case QualifiedLoyaltyOperationType.StampsRecieved:
                case QualifiedLoyaltyOperationType.StampsGivenAway:
                case QualifiedLoyaltyOperationType.StampsExpired:
                case QualifiedLoyaltyOperationType.StampsCorrecred:
                    return "Операции с марками";
                case QualifiedLoyaltyOperationType.DelayedPoints:
                    return "Неактивные баллы";
                case QualifiedLoyaltyOperationType.Undefined:
                    return "Все";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Items that are not filters are ignored, and a null handler means the selection does
        /// nothing.
        /// </summary>
        public override void OnItemsSelected(FeedItemViewModel item, int position)
        {
            if (item is FilterItemViewModel filter)
            {
                _itemSelectedHandler?.Invoke(filter, position);
            }
        }
    }
}
