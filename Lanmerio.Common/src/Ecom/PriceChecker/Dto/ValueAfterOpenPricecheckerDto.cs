/*
 * Event payload of four string fields under snake_case JSON keys: client id, store id, device and
 * operating system.
 */
using Lanmerio.Common.Ecom.PriceChecker.Dto;
using Newtonsoft.Json;
using System;

namespace Lanmerio.Common.Ecom.PriceChecker.Dto
{
    public class ValueAfterOpenPricecheckerDto
    {
        [JsonProperty("client_id")]
        public string ClientId { get; set; }

        [JsonProperty("store_id")]
        public string StoreId { get; set; }

        [JsonProperty("device")]
        public string Device { get; set; }

        [JsonProperty("operating_system")]
        public string OperatingSystem { get; set; }
    }
}
