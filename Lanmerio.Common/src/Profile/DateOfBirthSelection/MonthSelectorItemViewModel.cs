/*
 * A month entry in the date-of-birth picker that shows a short month label instead of the number
 * and can be disabled. Taps on a disabled month are dropped before the base class would forward
 * them to the selection handler.
 */
using System;
using Lanmerio.Common.Profile.DateOfBirthSelection.Items.Contracts;
using Lanmerio.Common.Profile.Enums;
using Lanmerio.Common.Profile.Extensions;

namespace Lanmerio.Common.Profile.DateOfBirthSelection
{
    public class MonthSelectorItemViewModel : BaseDateSelectorItemViewModel, IEnablable
    {
        public MonthSelectorItemViewModel(int month, bool isSelected, Action<DateSelectorItemDatePart, int> itemSelectedHandler)
            : base(DateSelectorItemDatePart.Month, month, isSelected, itemSelectedHandler)
        {
        }

        /// <summary>
        /// Month 3 shows the label for March, and a value outside 1 to 12 would show an empty
        /// title.
        /// </summary>
        public override string Title => DatePartValue.GetMonthTitle();

        private bool _isEnabled;
        
        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                if (_isEnabled == value)
                {
                    return;
                }

                _isEnabled = value;
                RaisePropertyChanged();
            }
        }

        public override void OnItemsSelected(LoyaltyProgram.ViewModels.Abstract.FeedItemViewModel item, int position)
        {
            if (!IsEnabled)
            {
                return;
            }

            base.OnItemsSelected(item, position);
        }
    }
}
