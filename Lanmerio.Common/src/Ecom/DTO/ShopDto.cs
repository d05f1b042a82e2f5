/*
 * Models a shop as returned in a shop list. ShopsResponse wraps the required list, and each
 * ShopDto holds identity, location, contact and media data. It also holds nested blocks for
 * regular delivery, express delivery, pickup and car pickup, its opening hours, and the accepted
 * receive and payment methods. None of the nested blocks is required, so a shop without a delivery
 * key has Delivery null. Only keys marked Required.Always must be present; every other value falls
 * back to null or its type default.
 */
using Lanmerio.Common.Ecom.Replacements;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Profile.Orders.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;
using ReceiveMethod = Lanmerio.Common.Ecom.AddressStoreSelection.ReceivingMethod;

namespace Lanmerio.Common.Ecom.DTO
{
    /// <summary>
    /// Holds regular delivery settings. time_work is the only required key, and here it is a plain
    /// string, unlike the object under the same key on ShopDto.
    /// </summary>
    public class ShopDeliveryDto
    {
        [JsonProperty("delivery_time_start")] public string DeliveryTimeStart { get; set; }
        [JsonProperty("distance")] public long? Distance { get; set; }
        [JsonProperty("cost_min")] public int? CostMin { get; set; }
        [JsonProperty("cost_free")] public int? CostFree { get; set; }
        [JsonProperty("weight_max")] public int? WeightMax { get; set; }
        [JsonProperty("time_work", Required = Required.Always)] public string TimeWork { get; set; }
        /// <summary>
        /// The JSON key standart_weight must match the payload exactly; the property name
        /// StandardWeight does not affect binding.
        /// </summary>
        [JsonProperty("standart_weight")] public decimal? StandardWeight { get; set; }
    }

    /// <summary>
    /// Holds express delivery settings. Unlike ShopDeliveryDto, it has an integer delivery time and
    /// no required keys.
    /// </summary>
    public class ShopExpressDeliveryDto
    {
        [JsonProperty("delivery_time")] public int? DeliveryTime { get; set; }

        [JsonProperty("distance")] public long? Distance { get; set; }
        [JsonProperty("cost_min")] public int? CostMin { get; set; }
        [JsonProperty("cost_free")] public int? CostFree { get; set; }
        [JsonProperty("weight_max")] public int? WeightMax { get; set; }

        [JsonProperty("standart_weight")] public decimal? StandardWeight { get; set; }
    }

    public class ShopsResponse
    {
        [JsonProperty("shops", Required = Required.Always)]
        public List<ShopDto> Shops { get; set; }
    }

    public class ShopDto
    {
        /// <summary>
        /// merchant_id, name, name_lanmerio, default and region_id must all be present, or
        /// deserialization fails.
        /// </summary>
        [JsonProperty("merchant_id", Required = Required.Always)]
        public int MerchantId { get; set; }
        [JsonProperty("name", Required = Required.Always)] public string Name { get; set; }
        [JsonProperty("name_lanmerio", Required = Required.Always)] public string NameLanmerio { get; set; }
        [JsonProperty("default", Required = Required.Always)] public bool Default { get; set; }
        [JsonProperty("region_id", Required = Required.Always)] public long RegionId { get; set; }
        [JsonProperty("address_string")] public string AddressString { get; set; }
        /// <summary>
        /// Coordinates are nullable floats, so a shop without a position keeps both as null.
        /// </summary>
        [JsonProperty("geo_lat")] public float? GeoLat { get; set; }
        [JsonProperty("geo_lon")] public float? GeoLon { get; set; }
        [JsonProperty("delivery")] public ShopDeliveryDto Delivery { get; set; }
        [JsonProperty("express_delivery")] public ShopExpressDeliveryDto ExpressDelivery { get; set; }

        /// <summary>
        /// По каким дням работает служба экспресс-доставки
        /// Пока что понятно только, что это Date Time или Any
        /// Если Any, то в экспресс-доставку можно записываться в любое время
        /// </summary>
        [JsonProperty("express_starts_at")] public string ExpressStartsAt { get; set; }

        /// <summary>
        /// По каким дням работает служба экспресс-доставки
        /// Пока что понятно только, что это Date Time или Any
        /// Если Any, то в экспресс-доставку можно записываться в любое время
        /// </summary>
        [JsonProperty("express_ends_at")] public string ExpressEndsAt { get; set; }

        [JsonProperty("pickup")] public ShopPickupDto Pickup { get; set; }
        [JsonProperty("car_pickup")] public ShopPickupDto CarPickup { get; set; }
        /// <summary>
        /// delivery_methods is read into ReceiveMethod, an alias for
        /// AddressStoreSelection.ReceivingMethod, not into a type from this namespace.
        /// </summary>
        [JsonProperty("delivery_methods")] public List<ReceiveMethod> ReceiveMethods { get; set; }
        [JsonProperty("delivery_to_door")] public bool? DeliveryToDoor { get; set; }
        [JsonProperty("payment_methods")] public List<PaymentMethod> PaymentMethods { get; set; }
        /// <summary>
        /// Unlike ShopDeliveryDto.TimeWork, this is an object with separate workday and weekend
        /// hours.
        /// </summary>
        [JsonProperty("time_work")] public TimeWorkDto TimeWork { get; set; }
        [JsonProperty("format")] public string Format { get; set; }
        [JsonProperty("phone")] public string Phone { get; set; }
        [JsonProperty("email")] public string Email { get; set; }
        [JsonProperty("parking_lots")] public int? ParkingLots { get; set; }
        /// <summary>
        /// Photos and schemas arrive as id lists alongside separate URL lists; nothing here ties
        /// the lengths of each pair together.
        /// </summary>
        [JsonProperty("photos")] public List<int> Photos { get; set; }
        [JsonProperty("photo_urls")] public List<string> PhotoUrls { get; set; }
        [JsonProperty("schemas")] public List<int> Schemas { get; set; }
        [JsonProperty("schema_urls")] public List<string> SchemaUrls { get; set; }
        [JsonProperty("pickup_description")] public string PickupDescription { get; set; }
        [JsonProperty("pickup_schema")] public string PickupSchema { get; set; }
        [JsonProperty("pickup_schema_url")] public string PickupSchemaUrl { get; set; }
        [JsonProperty("car_pickup_description")] public string CarPickupDescription { get; set; }
        [JsonProperty("car_pickup_schema")] public string CarPickuSchema { get; set; }
        [JsonProperty("car_pickup_schema_url")] public string CarPickupSchemaUrl { get; set; }
        [JsonProperty("pickup_position")] public int? PickupPosition { get; set; }
        [JsonProperty("collect_order")] public bool? CollectOrder { get; set; }
        /// <summary>
        /// Replacements is an IEnumerable, so Json.NET builds a list for it when reading.
        /// </summary>
        [JsonProperty("replacement")] public IEnumerable<ReplacementDto> Replacements { get; set; }
        /// <summary>
        /// The JSON key interval is read into DistanceFromUserLocation, a nullable float that stays
        /// null when the key is absent.
        /// </summary>
        [JsonProperty("interval")] public float? DistanceFromUserLocation { get; set; }

        /// <summary>
        /// Время доставки в обычный пункт
        /// </summary>
        [JsonProperty("delivery_starts_at")] public string DeliveryStartsAt { get; set; }
    }

    /// <summary>
    /// Holds pickup limits, used by both the pickup and car pickup blocks: a minimum cost, a
    /// separate minimum cost under cost_min_adult, and a maximum weight, all nullable.
    /// </summary>
    public class ShopPickupDto
    {
        [JsonProperty("cost_min")]
        public int? CostMin { get; set; }

        [JsonProperty("cost_min_adult")]
        public int? CostMinAdult { get; set; }

        [JsonProperty("weight_max")] public int? WeightMax { get; set; }
    }

    /// <summary>
    /// Holds opening hours split into workdays and weekends. Both keys are required, so a time_work
    /// object missing either one fails deserialization.
    /// </summary>
    public class TimeWorkDto
    {
        [JsonProperty("workdays", Required = Required.Always)] public WorkHoursDto Workdays { get; set; }
        [JsonProperty("weekends", Required = Required.Always)] public WorkHoursDto Weekends { get; set; }
    }
}
