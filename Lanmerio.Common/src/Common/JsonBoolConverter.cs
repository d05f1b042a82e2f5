/*
 * Reads JSON values that may be a real boolean or a "Y" flag string into a bool. Writing is not
 * supported.
 */
using Newtonsoft.Json;
using System;

namespace Lanmerio.Common.Common
{
    public class JsonBoolConverter : JsonConverter
    {
        private const string YES_VALUE = "Y";

        /// <summary>
        /// Because CanWrite is false, Json.NET uses its default writer and never calls WriteJson
        /// through the serializer.
        /// </summary>
        public override bool CanWrite => false;

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Null gives false and a bool is returned unchanged. Only the exact string "Y" gives
            // true, so "y", "N", numbers and every other token give false.
            var value = reader.Value;

            if (value == null)
            {
                return false;
            }

            if (value is bool)
            {
                return (bool)value;
            }

            if (value is string stringValue && YES_VALUE == stringValue)
            {
                return true;
            }

            return false;
        }

        public override bool CanConvert(Type typeToConvert)
        {
            return typeToConvert == typeof(string)
                ? true
                : typeToConvert == typeof(bool)
                    ? true
                    : false;
        }
    }
}
