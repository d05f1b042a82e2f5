/*
 * Maps a brand JSON object to its integer id and its list of categories.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.DTO
{
    public class BrandResponseDto
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("categories")]
        public List<CategoryDto> Categories { get; set; }
    }
}
