using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.Reviews.DTO
{
    /// <summary>
    /// Asks for the reviews of one product, found by its code and gimaId.
    /// </summary>
    public class ReviewsRequestBodyDto
    {
        [JsonProperty("code")] public string Code { get; set; }

        [JsonProperty("gima_id")] public string GimaId { get; set; }

        [JsonProperty("pagination")] public ReviewsPaginationDto Pagination { get; set; }
    }

    public class ReviewsPaginationDto
    {
        [JsonProperty("limit")] public int Limit { get; set; }

        [JsonProperty("offset")] public int Offset { get; set; }
    }
}
