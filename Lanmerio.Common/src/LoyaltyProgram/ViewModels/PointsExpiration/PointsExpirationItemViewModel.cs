/*
 * Feed row for one expiring amount: copies the type and amount from the entity and exposes a title
 * for the type, that title's first letter, and the amount formatted for display.
 */
using System.Linq;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.Models;
using Lanmerio.Common.LoyaltyProgram.ViewModels.Abstract;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.PointsExpiration
{
    public class PointsExpirationItemViewModel : FeedItemViewModel
    {
        public PointsExpirationItemViewModel(ExpirationPointsEntity expirationPointsEntity)
        {
            PointType = expirationPointsEntity.PointType;
            Points = expirationPointsEntity.Points;
        }

        public ExpirationPointType PointType { get; }

        public string Title => GetTitle();

        public string TypeLetter => GetTitle().First().ToString();
        private decimal Points { get; }
        /// <summary>
        /// N2 uses the current culture with two decimals and group separators, e.g. 1234.5 shows as
        /// 1,234.50 under an English culture.
        /// </summary>
        public string PointsFormat => $"{Points:N2}";

        private string GetTitle()
        {
            // Types outside the three listed values get an empty title.
            var title = PointType switch
            {
                ExpirationPointType.Points => "Баллы",
                ExpirationPointType.EPoints => "Экспресс-баллы",
                ExpirationPointType.PromoPoints => "Марки",
                _ => string.Empty
            };

            return title;
        }
    }
}
