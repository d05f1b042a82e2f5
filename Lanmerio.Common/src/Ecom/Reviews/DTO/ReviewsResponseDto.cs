/*
 * JSON shape of a product's review list; each item carries its author, text, pros, cons, integer
 * rate and date, and ReviewMapper turns them into Review objects.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.Reviews.DTO
{
    public class ReviewsResponseDto
    {
        [JsonProperty("items")] public List<ReviewDto> Items { get; set; }
    }

    public class ReviewDto
    {
        [JsonProperty("id")] public long Id { get; set; }

        [JsonProperty("author_name")] public string AuthorName { get; set; }

        [JsonProperty("text")] public string Text { get; set; }

        [JsonProperty("pros")] public string Pros { get; set; }

        [JsonProperty("cons")] public string Cons { get; set; }

        [JsonProperty("rate")] public int Rate { get; set; }

        /// <summary>
        /// Kept as a raw string; ReviewMapper parses it and leaves the date null when parsing
        /// fails.
        /// </summary>
        [JsonProperty("date")] public string Date { get; set; }
    }
}
