/*
 * Carries a product list together with a total count and an adult flag.
 */
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.ProducModels
{
    public class ProductResult
    {
        public List<Product> Items { get; set; }
        public int TotalCount { get; set; }
        public bool IsAdult { get; set; }
    }
}
