/*
 * JSON shape of a product's average rating and its number of reviews.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.Reviews.DTO
{
    public class RateDto
    {
        [JsonProperty("rating")] public double Rating { get; set; }

        [JsonProperty("reviews_count")] public int ReviewsCount { get; set; }
    }
}
