using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace Lanmerio.Common.Helpers.Enums
{
    public static class EnumMappingExtensions
    {
        /// <summary>
        /// The member whose [EnumMember] value or name equals the text, ignoring case; the fallback
        /// when the text is blank or names no member.
        /// </summary>
        public static T GetMappedValue<T>(this string value, T fallback) where T : struct, Enum
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return fallback;
            }

            foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var wireName = field.GetCustomAttributes<EnumMemberAttribute>().FirstOrDefault()?.Value ?? field.Name;
                if (string.Equals(wireName, value, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(field.Name, value, StringComparison.OrdinalIgnoreCase))
                {
                    return (T)field.GetValue(null);
                }
            }

            return fallback;
        }
    }
}
