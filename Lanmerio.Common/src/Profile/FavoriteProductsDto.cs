/*
 * Wraps the favourites list reply; Products starts empty, so a reply without the products key
 * still gives an empty list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.Profile
{
    public class FavoriteProductsDto
    {
        [JsonProperty("products")]
        public List<FavoriteProductDto> Products { get; set; } = new List<FavoriteProductDto>();
    }
}
