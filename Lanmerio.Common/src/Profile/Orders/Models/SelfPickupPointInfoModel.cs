namespace Lanmerio.Common.Profile.Orders.Models
{
    /// <summary>
    /// Where in the store the order is handed out.
    /// </summary>
    public class SelfPickupPointInfoModel
    {
        public int? Position { get; set; }
        public string Description { get; set; }
        public string ImageId { get; set; }
    }
}
