/*
 * Refers to a product image only by its integer id, read from the key id.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    public class ProductImageDto
    {
        [JsonProperty("id")] public int Id { get; set; }
    }
}
