using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    /// <summary>
    /// A partner error; Data lists the gima ids of the products it concerns.
    /// </summary>
    public class SbermarketErrorDto
    {
        [JsonProperty("data")] public string[] Data { get; set; }
    }
}
