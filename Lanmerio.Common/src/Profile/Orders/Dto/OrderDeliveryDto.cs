/*
 * Reads one delivery of an order: its method, date, time slot, address and products.
 */
using System;
using System.Collections.Generic;
using Lanmerio.Common.Profile.Orders.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Lanmerio.Common.Profile.Orders.Dto
{
    public class OrderDeliveryDto
    {
        /// <summary>
        /// The method arrives as its enum name; a name the enum lacks makes deserialization fail.
        /// </summary>
        [JsonProperty("delivery_method")]
        [JsonConverter(typeof(StringEnumConverter))]
        public DeliveryMethod DeliveryMethod { get; set; }

        [JsonProperty("delivery_date")] public DateTime DeliveryDate { get; set; }

        /// <summary>
        /// The time slot stays free text and is not parsed.
        /// </summary>
        [JsonProperty("delivery_time")] public string DeliveryTime { get; set; }

        [JsonProperty("address_info")] public OrderAddressInfoDto AddressInfo { get; set; }

        /// <summary>
        /// Starts empty, so a delivery without products gives an empty list.
        /// </summary>
        [JsonProperty("products")] public List<OrderProductDto> Products { get; set; } = new List<OrderProductDto>();
    }
}
