using System.Collections.Generic;
using Newtonsoft.Json;

namespace FavoritesDtos
{
    /// <summary>
    /// Adding and deleting name the product by its id.
    /// </summary>
    public class AddRequestDto
    {
        [JsonProperty("productId")]
        public int ProductId { get; set; }
    }

    public class AddDto
    {
        [JsonProperty("success")]
        public bool Success { get; set; }
    }

    public class DeleteDto
    {
        [JsonProperty("success")]
        public bool Success { get; set; }
    }

    /// <summary>
    /// Prices and stock are given for the store.
    /// </summary>
    public class FavoritesRequestDto
    {
        [JsonProperty("storeId")]
        public string StoreId { get; set; }
    }

    public class FavoriteFieldsDto
    {
        [JsonProperty("productIds")]
        public List<int> ProductIds { get; set; } = new List<int>();
    }
}
