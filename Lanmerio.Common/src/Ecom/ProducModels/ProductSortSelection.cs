/*
 * Sort request made of a field name and a direction, both defaulting to empty strings.
 */
namespace Lanmerio.Common.Ecom.ProducModels
{
    public class ProductSortSelection
    {
        public string Field { get; set; } = string.Empty;
        public string Direction { get; set; } = string.Empty;
    }
}
