/*
 * JSON shape of one product line: an identifying code, a domain and a name, with quantity, value
 * and image all nullable so that absent fields read as null, plus the points processed for the
 * line.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.LoyaltyProgram.Dtos
{
    /// <summary>
    /// One product line of a loyalty transaction.
    /// </summary>
    public class ProductDto
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("domain")]
        public string Domain { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("quantity")]
        public double? Quantity { get; set; }

        [JsonProperty("value")]
        public double? Value { get; set; }

        [JsonProperty("image")]
        public long? Image { get; set; }

        [JsonProperty("processedPoints")]
        public List<ProcessedPointDto> ProcessedPoints { get; set; }
    }
}
