namespace Lanmerio.Common.AdminTool
{
    /// <summary>
    /// A popup promotion of the region, shown once per user.
    /// </summary>
    public class ExtraPromotion
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Picture { get; set; }
        public string Url { get; set; }
        public Deeplinks.DeeplinkType? Deeplink { get; set; }
        public string DeeplinkId { get; set; }
    }
}
