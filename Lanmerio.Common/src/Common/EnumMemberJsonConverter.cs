/*
 * Converts values of enum T for JSON. Non-blank strings are read through the ToEnum extension, and
 * any other input falls back to default(T).
 */
using System;
using Lanmerio.Common.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

// ReSharper disable once CheckNamespace
namespace Lanmerio.Common.Common
{
	public class EnumMemberJsonConverter<T> : JsonConverter where T : Enum
	{
		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			// JToken.FromObject uses a fresh default serializer rather than the one passed in, so
			// settings on the caller's serializer do not apply here.
			JToken.FromObject(value).WriteTo(writer);
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			if (reader.Value is string value && !string.IsNullOrWhiteSpace(value))
			{
				return value.ToEnum<T>();
			}

			var defaultValue = default(T);
			// For a concrete enum, default(T) is the zero value and is never null, so this throw
			// can be reached only when T is System.Enum itself.
			if (defaultValue == null)
			{
				throw new InvalidCastException();
			}

			return defaultValue;
		}
        
		public override bool CanConvert(Type objectType)
		{
			return objectType == typeof(string) || objectType == typeof(T);
		}
	}
}
