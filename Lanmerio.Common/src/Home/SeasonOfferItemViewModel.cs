using Lanmerio.Common.AdminTool;

namespace Lanmerio.Common.Home
{
    /// <summary>
    /// A season offer card of the home screen, made from a promotion placed in the season offers.
    /// </summary>
    public class SeasonOfferItemViewModel
    {
        public SeasonOfferItemViewModel(Promotion promotion)
        {
            Promotion = promotion;
        }

        public Promotion Promotion { get; }

        public int Id => Promotion.Id;

        public string ImageUrl => Promotion.Picture;

        public string Name => Promotion.Name;
    }
}
