/*
 * Describes one shop entry from JSON; id and quantity stay null when absent.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    public class AvailableShopsDto
    {
        [JsonProperty("id")]
        public int? Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("address_string")]
        public string AddressString { get; set; }

        /// <summary>
        /// "applied" is the only mandatory field, because Required.Always rejects it when missing
        /// or null.
        /// </summary>
        [JsonProperty("applied", Required = Required.Always)]
        public bool Applied { get; set; }

        [JsonProperty("qty")]
        public double? Qty { get; set; }

        [JsonProperty("working")]
        public string Working { get; set; }
    }
}
