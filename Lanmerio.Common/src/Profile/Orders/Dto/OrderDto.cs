/*
 * Reads one order from the API: its status, payment state, amounts, cancellation flag, store,
 * pickup point, deliveries and payments.
 */
using System;
using System.Collections.Generic;
using Lanmerio.Common.Profile.Orders.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Lanmerio.Common.Profile.Orders.Dto
{
    /// <summary>
    /// An order; its goods come in deliveries, of which the app reads only the first.
    /// </summary>
    public class OrderDto
    {
        [JsonProperty("id")] public int? Id { get; set; }

        [JsonProperty("number")] public string Number { get; set; }

        [JsonProperty("created_at")] public DateTime CreatedAt { get; set; }

        /// <summary>
        /// Status is read as an enum name through StringEnumConverter, while PaymentMethod in
        /// OrderPaymentDto has no converter attribute.
        /// </summary>
        [JsonProperty("customer_status")]
        [JsonConverter(typeof(StringEnumConverter))]
        public CustomerStatus CustomerStatus { get; set; }

        [JsonProperty("awaiting_payment")] public bool AwaitingPayment { get; set; }

        [JsonProperty("payment_url")] public string PaymentUrl { get; set; }

        /// <summary>
        /// Price, DeliveryPrice and UsedPoints are nullable, but ProductsOnlyPrice is not and
        /// becomes 0 when its key is missing.
        /// </summary>
        [JsonProperty("price")] public decimal? Price { get; set; }

        [JsonProperty("products_only_price")] public decimal ProductsOnlyPrice { get; set; }

        [JsonProperty("delivery_price")] public decimal? DeliveryPrice { get; set; }

        [JsonProperty("used_points")] public decimal? UsedPoints { get; set; }

        [JsonProperty("is_cancellation_possible")] public bool IsCancellationPossible { get; set; }

        [JsonProperty("shop")] public OrderShopDto Shop { get; set; }

        /// <summary>
        /// The lowercase property name does not matter for reading, since the JsonProperty key
        /// binds it.
        /// </summary>
        [JsonProperty("self_pickup_point_info")] public SelfPickupPointInfoDto selfPickupPointInfo { get; set; }

        /// <summary>
        /// Deliveries and Payments have no default and stay null when their keys are missing.
        /// </summary>
        [JsonProperty("deliveries")] public List<OrderDeliveryDto> Deliveries { get; set; }

        [JsonProperty("payments")] public List<OrderPaymentDto> Payments { get; set; }
    }
}
