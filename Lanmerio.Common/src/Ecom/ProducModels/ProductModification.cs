/*
 * One modification axis of a product with code, name, allowed values and view type; strings
 * default to empty and the list to an empty list.
 */
using System.Collections.Generic;
using Lanmerio.Common.Ecom.Products.Modifications;

namespace Lanmerio.Common.Ecom.ProducModels
{
    public class ProductModification
    {
        public string Code { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public List<ProductModificationValue> Values { get; set; } = new List<ProductModificationValue>();
        public ModificationValueType ViewType { get; set; }
    }
}
