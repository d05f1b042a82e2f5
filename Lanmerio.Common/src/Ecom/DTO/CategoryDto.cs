/*
 * JSON node of the category tree; items nests nodes of the same shape and may be null, which
 * CategoryRepository turns into an empty list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    public class CategoryDto
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("items")]
        public List<CategoryDto> Items { get; set; }
    }
}
