/*
 * Builds a date separator for the purchase feed, labelled with the fixed "today" text when the
 * date is the current local day and with the ToDayAndMonth text otherwise.
 */
using System;
using Lanmerio.Common.LoyaltyProgram.ViewModels.Abstract;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase.FeedItems
{
    public class DateItemViewModel : FeedItemViewModel
    {
        public DateItemViewModel(DateTime dateTime)
        {
            OperationTime = dateTime;
            Text = GetDateName(OperationTime);
        }

        public DateTime OperationTime;

        public string Text { get; }

        private string GetDateName(DateTime dateTime)
        {
            // Only calendar dates are compared, against local time, so the time of day in dateTime
            // plays no part.
            if (dateTime.Date == DateTime.Now.Date)
            {
                return "Сегодня";
            }

            return dateTime.ToDayAndMonth();
        }
    }
}
