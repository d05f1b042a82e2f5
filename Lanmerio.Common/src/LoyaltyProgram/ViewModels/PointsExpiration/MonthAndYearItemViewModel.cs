/*
 * Header row for a month in the expiration feed: the given date is kept as OperationTime and shown
 * as text through the ToMonthAndYear extension.
 */
using System;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.LoyaltyProgram.ViewModels.Abstract;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.PointsExpiration
{
    public class MonthAndYearItemViewModel : FeedItemViewModel
    {
        public MonthAndYearItemViewModel(DateTime dateTime)
        {
            OperationTime = dateTime;
            Text = dateTime.ToMonthAndYear();
        }

        public string Text { get; }
        public DateTime OperationTime { get; }
    }
}
