/*
 * A day entry in the date-of-birth picker that the screen can disable. Taps on a disabled day are
 * dropped before the base class, so they never reach the selection handler.
 */
using System;
using Lanmerio.Common.Profile.DateOfBirthSelection.Items.Contracts;
using Lanmerio.Common.Profile.Enums;

namespace Lanmerio.Common.Profile.DateOfBirthSelection
{
    public class DaySelectorItemViewModel : BaseDateSelectorItemViewModel, IEnablable
    {
        public DaySelectorItemViewModel(int day, bool isSelected, Action<DateSelectorItemDatePart, int> itemSelectedHandler)
        : base(DateSelectorItemDatePart.Day, day, isSelected, itemSelectedHandler)
        {
        }

        /// <summary>
        /// Defaults to false, and the screen sets it for every day while building the list.
        /// </summary>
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
