namespace Lanmerio.Common.Profile.Stores.Models
{
    /// <summary>
    /// A service a store offers (pharmacy, pick-up point, ...); Icon is its image path.
    /// </summary>
    public class FullStoreServiceModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }
    }
}
