/*
 * Data holder for a price amount, its currency text and the unit type it is priced by.
 */
using Lanmerio.Common.Ecom.Products;

namespace Lanmerio.Common.Ecom.ProducModels
{
    public class Price
    {
        public double Value { get; set; }
        public string Currency { get; set; }
        public ProductUnitType UnitType { get; set; }
    }
}
