using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    /// <summary>
    /// One cart line changed by an add or delete request.
    /// </summary>
    public class Changed
    {
        [JsonProperty("offerId")] public long? OfferId { get; set; }
        [JsonProperty("count")] public double Count { get; set; }
    }
}
