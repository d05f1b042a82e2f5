/*
 * A category name with the code and name of its parent and the products listed under it, as read
 * from JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    public class CategoryWithProductDto
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("parentCategoryCode")]
        public string ParentCategoryCode { get; set; }

        [JsonProperty("parentCategoryName")]
        public string ParentCategoryName { get; set; }

        [JsonProperty("products")]
        public List<ProductSearchDto> Products { get; set; }
    }
}
