namespace Lanmerio.Common.Tooltips
{
    /// <summary>
    /// The part of a screen a tooltip step points at; OverlayView is a step with no target;
    /// OverlayView90Degrees is one whose note is a card placed just below its target.
    /// </summary>
    public enum TooltipTargetType
    {
        OverlayView,
        Search,
        LoyaltyCard,
        SaleAndNews,
        SeasonOffers,
        Offer,
        Recommendations,
        Banner,
        Cashback,
        Offers,
        BotBanner,
        Promotions,
        Banners,
        OverlayView90Degrees
    }
}
