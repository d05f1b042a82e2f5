namespace Lanmerio.Common.Common.Models
{
    /// <summary>
    /// Where in the app a promotion is placed.
    /// </summary>
    public enum Position
    {
        Unknown,
        FirstSlider,
        Body,
        SecondSlider,
        ThirdSlider,
        Loyalty,
        MyOffers,
        DigitalCatalog,
        PromotionsNews,
        SeasonOffers,
        CategorySubcategory,
        Brands
    }
}
