/*
 * Opening and closing times of a store, both kept as raw strings.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    public class WorkHoursDto
    {
        [JsonProperty("open")] public string Open { get; set; }
        [JsonProperty("close")] public string Close { get; set; }
    }
}
