using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.Replacements
{
    /// <summary>
    /// One option of what the shop does when a product is out of stock.
    /// </summary>
    public class ReplacementDto
    {
        [JsonProperty("id")] public int Id { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("default")] public bool IsDefault { get; set; }
    }
}
