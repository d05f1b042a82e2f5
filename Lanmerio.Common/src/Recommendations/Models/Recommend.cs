namespace Lanmerio.Common.Recommendations.Models
{
    /// <summary>
    /// Request ids of the recommendation blocks, as the recommendation service knows them.
    /// </summary>
    public static class Recommend
    {
        public const string cart_related = "cart_related";
        public const string cart_empty_screen = "cart_empty_screen";
        public const string empty_cart_personal_viewed = "empty_cart_personal_viewed";
        public const string empty_cart_personal_ordered = "empty_cart_personal_ordered";
        public const string main_personal = "main_personal";
        public const string main_personal_viewed = "main_personal_viewed";
    }
}
