/*
 * Carries one car between JSON and code; text fields start empty rather than null, and Default
 * flags the preferred car.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    public class CarDto
    {
        /// <summary>
        /// DefaultValueHandling.Ignore leaves a null Id out of the serialized JSON.
        /// </summary>
        [JsonProperty("id", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int? Id { get; set; }

        [JsonProperty("car_number")]
        public string CarNumber { get; set; } = string.Empty;

        [JsonProperty("car_mark")]
        public string CarMark { get; set; } = string.Empty;

        [JsonProperty("car_color")]
        public string CarColor { get; set; } = string.Empty;

        [JsonProperty("default")]
        public bool Default { get; set; }
    }
}
