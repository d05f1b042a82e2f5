/*
 * Turns the service's list of points expirations into one flat feed for display. Records are
 * sorted by expiration time, grouped by calendar day, and the days are grouped by month.
 * PrepareData then walks the nested groups and emits a month header, then a date header for each
 * day, then one row per record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.LoyaltyProgram.Services;
using Lanmerio.Common.LoyaltyProgram.ViewModels.Abstract;
using Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase.FeedItems;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.PointsExpiration.DataProviders
{
    public class LoyaltyExpirationPointsDataProvider : ILoyaltyExpirationPointsDataProvider
    {
        private readonly ILoyaltyPointsExpirationService _loyaltyPointsExpirationService;

        public LoyaltyExpirationPointsDataProvider(ILoyaltyPointsExpirationService loyaltyPointsExpirationService)
        {
            _loyaltyPointsExpirationService = loyaltyPointsExpirationService;
        }

        public async Task<Result<IEnumerable<FeedItemViewModel>, DomainError>> GetHistoryAsync()
        {
            var allRecordsResult = await _loyaltyPointsExpirationService.GetPointsExpirationsAsync();
            // A failed fetch passes its error straight through, and no feed items are built.
            if (allRecordsResult.IsFailure)
                return Result.Failure<IEnumerable<FeedItemViewModel>, DomainError>(allRecordsResult.Error);
            
            // GroupBy keeps keys in the order they first appear and keeps each group's records in
            // source order, so sorting first makes months, days and records ascending. For two
            // records on one day, one later that month and one the next month, the feed reads:
            // month, day, record, record, day, record, month, day, record.
            var groupedRecords = allRecordsResult.Value
                .OrderBy(e => e.ExpirationDate)
                .GroupBy(e => e.ExpirationDate.Date)
                .GroupBy(e => new DateTime(e.Key.Year, e.Key.Month, 1));

            return Result.Success<IEnumerable<FeedItemViewModel>, DomainError>(PrepareData(groupedRecords));
        }
        
        /// <summary>
        /// Lazy iterator. The ordering and grouping are deferred too, so each enumeration re-runs
        /// them and creates new view model instances.
        /// </summary>
        private static IEnumerable<FeedItemViewModel> PrepareData(
            IEnumerable<IGrouping<DateTime, IGrouping<DateTime, Models.ExpirationPointsEntity>>> groupedData)
        {
            foreach (var yearMonthItems in groupedData)
            {
                yield return new MonthAndYearItemViewModel(yearMonthItems.Key);

                foreach (var dayMonthItems in yearMonthItems)
                {
                    yield return new DateItemViewModel(dayMonthItems.Key);

                    foreach (var expirationPoints in dayMonthItems)
                        yield return new PointsExpirationItemViewModel( expirationPoints);
                }
            }
        }
    }
}
