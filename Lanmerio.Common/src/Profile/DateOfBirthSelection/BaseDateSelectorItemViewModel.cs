/*
 * Base for one selectable entry in a date-of-birth picker list, holding which date part it stands
 * for and its numeric value. A tap does not select the entry itself: it reports the part and value
 * to the handler, and the screen's handler then sets IsSelected.
 */
using System;
using Lanmerio.Common.LoyaltyProgram.ViewModels.Abstract;
using Lanmerio.Common.Profile.Enums;

namespace Lanmerio.Common.Profile.DateOfBirthSelection
{
    public abstract class BaseDateSelectorItemViewModel : FeedItemViewModel
    {
        private readonly DateSelectorItemDatePart _datePart;
        private readonly Action<DateSelectorItemDatePart, int> _itemSelectedHandler;
        
        public BaseDateSelectorItemViewModel(DateSelectorItemDatePart datePart, int datePartValue, bool isSelected, Action<DateSelectorItemDatePart, int> itemSelectedHandler)
        {
            DatePartValue = datePartValue;
            _datePart = datePart;
            // Stored in the field directly, so construction raises no change notification.
            _isSelected = isSelected;
            _itemSelectedHandler = itemSelectedHandler;
        }

        public int DatePartValue { get; }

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
                RaisePropertyChanged();
            }
        }

        public virtual string Title => DatePartValue.ToString();
        
        /// <summary>
        /// A tap on an entry that is already selected is ignored, so the handler fires only when
        /// the selection changes. The item and position arguments are not used.
        /// </summary>
        public override void OnItemsSelected(FeedItemViewModel item, int position)
        {
            if (_isSelected)
            {
                return;
            }

            _itemSelectedHandler?.Invoke(_datePart, DatePartValue);
        }
    }
}
