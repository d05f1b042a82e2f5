namespace Lanmerio.Common.AdminTool.DTO
{
    /// <summary>
    /// The service's position values; on the wire they are the snake_case names ("second_slider").
    /// </summary>
    public enum PromotionPosition
    {
        Slider,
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
