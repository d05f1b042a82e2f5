/*
 * Reads display text for enum values through reflection, using either a Description attribute or
 * an EnumMember attribute.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace Lanmerio.Common.Extensions
{
    public static class EnumExtensions
    {
        public static string GetDescription<T>(this T source)
            where T : Enum
        {
            // For a combined flags value or an undefined number, ToString names no single field,
            // so GetField returns null and the name itself is returned.
            var descriptionAttributes =
                (DescriptionAttribute[])source.GetType().GetField(source.ToString())
                    ?.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (descriptionAttributes == null || descriptionAttributes.Length == 0)
            {
                return source.ToString();
            }

            return descriptionAttributes[0].Description;
        }

        public static string GetEnumMemberValue<T>(this T value) where T : Enum
        {
            // Returns null both when no declared member has the value's name and when that member
            // lacks EnumMember.
            var memberInfo = typeof(T).GetTypeInfo().DeclaredMembers.SingleOrDefault(x => x.Name == value.ToString());

            if (memberInfo == null)
            {
                return null;
            }

            return (memberInfo.GetCustomAttribute(typeof(EnumMemberAttribute), false) as EnumMemberAttribute)?.Value;
        }
    }
}
