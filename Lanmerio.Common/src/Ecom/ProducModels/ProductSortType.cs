/*
 * Adds a display name and an ordering number to a sort field and direction.
 */
namespace Lanmerio.Common.Ecom.ProducModels
{
    public class ProductSortType : ProductSortSelection
    {
        public string Name { get; set; } = string.Empty;
        public int SerialNumber { get; set; }
    }
}
