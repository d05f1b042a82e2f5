/*
 * Immutable record of one property value tied to a product code, with display name, property code
 * and sort order. Each property is getter-only and is assigned once in the constructor, so an
 * instance cannot be changed after it is built.
 */
using Lanmerio.Common.Ecom.Products;

namespace Lanmerio.Common.Ecom.ProducModels
{
    public class GluingProperty
    {
        public string ProductCode { get; }

        public string Name { get; }

        public string PropertyCode { get; }

        public string Value { get; }

        public int SortOrder { get; }

        public GluingProperty(string productCode, string name, string propertyCode, string value, int sortOrder)
        {
            ProductCode = productCode;
            Name = name;
            PropertyCode = propertyCode;
            Value = value;
            SortOrder = sortOrder;
        }
    }
}
