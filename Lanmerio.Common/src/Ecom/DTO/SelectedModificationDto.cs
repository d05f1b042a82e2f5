/*
 * Names a chosen modification by its code and the selected value, both as plain strings.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    public class SelectedModificationDto
    {
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("value")] public string Value { get; set; }
    }
}
