/*
 * A region with its id, name and RegionFias value.
 */
namespace Lanmerio.Common.Profile.Stores.Models
{
    public class RegionModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string RegionFias { get; set; }
    }
}
