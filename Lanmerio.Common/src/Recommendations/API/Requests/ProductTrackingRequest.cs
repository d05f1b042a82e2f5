/*
 * The request ViewProduct and AddToCart take: the product id, written as "productId".
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Recommendations.API.Requests
{
    public class ProductTrackingRequest : TrackingRequest
    {
        [JsonProperty("productId")]
        public long ProductId { get; set; }
    }
}
