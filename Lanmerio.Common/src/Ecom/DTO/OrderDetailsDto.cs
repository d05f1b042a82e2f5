/*
 * Gives Json.NET the shape of one order's details: the order header, the shop, the deliveries with
 * their products, and the payments. Keys are snake_case except brandName, categoryName and
 * categoryNames. No property is marked required, so absent numbers and flags read as 0 or false,
 * and absent objects, strings and arrays read as null. PaymentMethodDto has no JSON attributes, so
 * Json.NET would match its properties by their own names.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
     public class OrderDetailsDto
     {
          [JsonProperty("order")]
          public Order Order { get; set; }

          [JsonProperty("shop")]
          public ShopDto Shop { get; set; }

          [JsonProperty("deliveries")]
          public Delivery[] Deliveries { get; set; }

          [JsonProperty("payments")]
          public Payment[] Payments { get; set; }
     }

     public class Order
     {
          [JsonProperty("id")]
          public long Id { get; set; }

          [JsonProperty("number")]
          public string Number { get; set; }

          [JsonProperty("is_payed")]
          public bool IsPayed { get; set; }

          [JsonProperty("is_adult")]
          public bool IsAdult { get; set; }

          [JsonProperty("success_payment_status")]
          public string SuccessPaymentStatus { get; set; }
     }

     public class Delivery
     {
          [JsonProperty("method_id")]
          public long MethodId { get; set; }

          /// <summary>
          /// Nullable, so a delivery without a date stays null instead of becoming
          /// DateTimeOffset.MinValue.
          /// </summary>
          [JsonProperty("delivery_at")]
          public System.DateTimeOffset? DeliveryAt { get; set; }

          [JsonProperty("delivery_time")]
          public TimeSlot DeliveryTime { get; set; }

          [JsonProperty("delivery_address")]
          public string DeliveryAddress { get; set; }

          [JsonProperty("delivery_comment")]
          public string DeliveryComment { get; set; }

          [JsonProperty("receiver_email")]
          public string ReceiverEmail { get; set; }

          [JsonProperty("receiver_phone")]
          public string ReceiverPhone { get; set; }

          [JsonProperty("receiver_name")]
          public string ReceiverName { get; set; }

          /// <summary>
          /// Products belong to each delivery, so an order split into several deliveries lists its
          /// items under each one.
          /// </summary>
          [JsonProperty("products")]
          public ProductShort[] Products { get; set; }
     }

     public class ProductShort
     {
          [JsonProperty("id")]
          public long Id { get; set; }

          [JsonProperty("lanmerio_code")]
          public long LanmerioCode { get; set; }

          [JsonProperty("name")]
          public string Name { get; set; }

          [JsonProperty("brandName")]
          public string BrandName { get; set; }

          [JsonProperty("categoryName")]
          public string CategoryName { get; set; }

          [JsonProperty("categoryNames")]
          public string[] CategoryNames { get; set; }

          /// <summary>
          /// Quantity and price are decimal, so fractional quantities and amounts keep exact
          /// values.
          /// </summary>
          [JsonProperty("qty")]
          public decimal Qty { get; set; }

          [JsonProperty("price")]
          public decimal Price { get; set; }

          [JsonProperty("unit_type")]
          public string UnitType { get; set; }

          [JsonProperty("image")]
          public Image Image { get; set; }
     }

     public class Payment
     {
          [JsonProperty("payment_method")]
          public long PaymentMethod { get; set; }

          [JsonProperty("sum")]
          public Sum Sum { get; set; }
     }

     /// <summary>
     /// Has the same shape as Money but without Required, so a missing value reads as 0 and a
     /// missing currency as null.
     /// </summary>
     public class Sum
     {
          [JsonProperty("value")]
          public decimal Value { get; set; }

          [JsonProperty("currency")]
          public string Currency { get; set; }
     }

     public class PaymentMethodDto
     {
          public bool IsActive { get; set; }
          public bool IsVisible { get; set; }
          public int ItemsCount { get; set; }
          public decimal Sum { get; set; }
          /// <summary>
          /// Starts as an empty string, so Currency is not null unless something sets it to null.
          /// </summary>
          public string Currency { get; set; } = string.Empty;
     }
}
