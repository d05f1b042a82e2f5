/*
 * Maps the string names in one table to DeeplinkType and back, treating unknown input as None.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Lanmerio.Common.Deeplinks
{
    /// <summary>
    /// Reads deeplink type strings into DeeplinkType and writes them back (None as null).
    /// </summary>
    public sealed class DeeplinkTypeConverter : JsonConverter
    {
        /// <summary>
        /// Keys are matched case-sensitively by the default string comparer, so "Cart" does not
        /// map.
        /// </summary>
        private readonly Dictionary<string, DeeplinkType> _values = new Dictionary<string, DeeplinkType>
        {
            {"category", DeeplinkType.Category },
            {"product", DeeplinkType.Product },
            {"authorization", DeeplinkType.Authorization },
            {"cart", DeeplinkType.Cart },
            {"cashback", DeeplinkType.Cashback },
            {"catalog", DeeplinkType.Catalog },
            {"info-exchange-refund", DeeplinkType.InfoExchangeRefund },
            {"info-payment-delivery", DeeplinkType.InfoPaymentDelivery },
            {"info-faq", DeeplinkType.InfoFAQ },
            {"profile", DeeplinkType.Profile },
            {"selfscan", DeeplinkType.Selfscan },
            {"user-subscription", DeeplinkType.UserSubscriptions },
            {"streams", DeeplinkType.Streams },
            {"gift-cards", DeeplinkType.GiftCards }
        };

        public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer)
        {
            // The reverse lookup scans the whole table. Any value without an entry, such as None,
            // finds the default pair whose key is null, so null is written.
            writer.WriteValue(_values.FirstOrDefault(x => x.Value.Equals(value)).Key);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
        {
            var deeplinkType = DeeplinkType.None;

            // Every asterisk is removed before lookup, so "*cart*" reads as Cart. Null, empty or
            // unknown text yields None rather than an error.
            var value = reader.Value?.ToString()?.Replace("*", string.Empty);
            if (!string.IsNullOrEmpty(value) && _values.ContainsKey(value))
            {
                deeplinkType = _values[value];
            }

            return deeplinkType;
        }

        /// <summary>
        /// Accepts any type, and ReadJson returns a DeeplinkType whatever objectType asks for.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return true;
        }
    }
}
