/*
 * Reads a JSON array of positions into a List<PromotionPosition> and writes it back as names. Each
 * element is parsed by PositionSingleJsonConverter.Parse, and ToName writes each name. Reading and
 * writing are therefore the same as for a single position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Common.AdminTool.DTO
{
    /// <summary>
    /// Reads a list of positions as PositionSingleJsonConverter reads one; unknown values are
    /// skipped, and null stays null.
    /// </summary>
    public class PositionMultipleJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(List<PromotionPosition>);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            // Elements that are not plain values, such as nested objects, give a null value, and
            // Parse returns null for them and for undefined numbers or names. Such elements are
            // dropped and never cause an exception.
            return JArray.Load(reader)
                .Select(token => PositionSingleJsonConverter.Parse((token as JValue)?.Value))
                .Where(position => position.HasValue)
                .Select(position => position.Value)
                .ToList();
        }

        /// <summary>
        /// Elements are always written as names, so a list read from numbers is written back as
        /// names.
        /// </summary>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteStartArray();
            foreach (var position in (List<PromotionPosition>)value)
            {
                writer.WriteValue(PositionSingleJsonConverter.ToName(position));
            }

            writer.WriteEndArray();
        }
    }
}
