/*
 * A year entry in the date-of-birth picker with a plain numeric title and no enabled state, so
 * every listed year stays tappable.
 */
using System;
using Lanmerio.Common.Profile.Enums;

namespace Lanmerio.Common.Profile.DateOfBirthSelection
{
    public class YearSelectorItemViewModel : BaseDateSelectorItemViewModel
    {
        public YearSelectorItemViewModel(int year, bool isSelected, Action<DateSelectorItemDatePart, int> itemSelectedHandler) 
            : base(DateSelectorItemDatePart.Year, year, isSelected, itemSelectedHandler)
        {
        }
    }
}
