using System.Collections.Generic;

namespace Lanmerio.Common.Profile.Stores.Models
{
    /// <summary>
    /// The store list's filter. IsSaved is true once the user has applied it.
    /// </summary>
    public class FullStoreFilterModel
    {
        public int? RegionId { get; set; }
        public string RegionName { get; set; } = string.Empty;
        public StoreType? StoreType { get; set; }
        public List<int> ServiceIds { get; set; } = new List<int>();
        public bool IsSaved { get; set; }
    }
}
