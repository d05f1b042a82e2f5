namespace Lanmerio.Common.Profile.Stores.Models
{
    /// <summary>
    /// A store as the store list shows it. Distance is in kilometres from the position the list
    /// was searched from, null when searched without one.
    /// </summary>
    public class FullStoreListModel
    {
        public int Id { get; set; }
        public int? ExternalId { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string Schedule { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double? Distance { get; set; }
    }
}
