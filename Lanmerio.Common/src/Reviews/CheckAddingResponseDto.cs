using Newtonsoft.Json;

namespace Lanmerio.Common.Reviews
{
    /// <summary>
    /// Reply of the shop review service to "may this shopper review the product".
    /// </summary>
    public class CheckAddingResponseDto
    {
        [JsonProperty("data")] public CheckAddingDataDto Data { get; set; }
    }

    public class CheckAddingDataDto
    {
        [JsonProperty("result")] public CheckAddingStatus Result { get; set; }
    }
}
