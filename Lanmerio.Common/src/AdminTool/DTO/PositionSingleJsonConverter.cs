/*
 * Converts one PromotionPosition between JSON and the enum. Parse accepts an integer that is a
 * defined member, or a name that matches a member once its underscores are removed, ignoring case.
 * For example "abc_def" would match a member AbcDef. ToName does the reverse and writes AbcDef as
 * "abc_def". The multiple-position converter shares Parse and ToName.
 */
using System;
using Newtonsoft.Json;

namespace Lanmerio.Common.AdminTool.DTO
{
    /// <summary>
    /// Reads one position given as its name in any case, with or without underscores, or as its
    /// number. An unknown name throws, as Required.Always would for a missing one.
    /// </summary>
    public class PositionSingleJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(PromotionPosition);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A null token also lands here, since reader.Value is then null and Parse returns
            // null.
            return Parse(reader.Value) ?? throw new JsonSerializationException($"Unknown position '{reader.Value}'");
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(ToName((PromotionPosition)value));
        }

        internal static PromotionPosition? Parse(object value)
        {
            switch (value)
            {
                // Newtonsoft reads JSON integers as long; the value is cast to int to check it
                // against the enum.
                case long number when Enum.IsDefined(typeof(PromotionPosition), (int)number):
                    return (PromotionPosition)number;
                // Enum.TryParse also succeeds for numeric strings with undefined values, so
                // IsDefined is what rejects a string such as "999" when no member has that value.
                case string name when Enum.TryParse(name.Replace("_", string.Empty), true, out PromotionPosition position)
                                      && Enum.IsDefined(typeof(PromotionPosition), position):
                    return position;
                // Floats, booleans, null and anything else give null.
                default:
                    return null;
            }
        }

        internal static string ToName(PromotionPosition position)
        {
            var name = position.ToString();
            var result = new System.Text.StringBuilder();
            // An underscore goes before every uppercase letter except the first, and all letters
            // are lowercased.
            for (var i = 0; i < name.Length; i++)
            {
                if (i > 0 && char.IsUpper(name[i]))
                {
                    result.Append('_');
                }

                result.Append(char.ToLowerInvariant(name[i]));
            }

            return result.ToString();
        }
    }
}
