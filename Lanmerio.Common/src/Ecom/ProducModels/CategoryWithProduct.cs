/*
 * Groups one category's name and its parent category's code and name with its products and an
 * adult flag.
 */
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.ProducModels
{
    public class CategoryWithProduct
    {
        public string Name { get; set; }
        public string ParentCategoryCode { get; set; }
        public string ParentCategoryName { get; set; }
        public List<Product> Products { get; set; }
        public bool IsAdult { get; set; }
    }
}
