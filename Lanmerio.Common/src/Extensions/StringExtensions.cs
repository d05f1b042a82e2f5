using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;

namespace Lanmerio.Common.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// "январь" gives "Январь"; null and empty strings are returned as they are.
        /// </summary>
        public static string FirstCharToUpper(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            return char.ToUpper(value[0]) + value.Substring(1);
        }

        public static bool EqualsIgnoreCase(this string value, string other)
        {
            return string.Equals(value, other, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Substring that clamps start and length to the string instead of throwing; a negative
        /// length gives an empty string.
        /// </summary>
        public static string SubstringSafe(this string value, int startIndex, int length)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            startIndex = Math.Min(Math.Max(startIndex, 0), value.Length);
            length = Math.Min(Math.Max(length, 0), value.Length - startIndex);
            return value.Substring(startIndex, length);
        }

        /// <summary>
        /// Matches the EnumMember value first, then the member name, both ignoring case; anything
        /// else gives the enum's default value.
        /// </summary>
        public static T ToEnum<T>(this string value) where T : Enum
        {
            foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var enumMember = field.GetCustomAttribute<EnumMemberAttribute>();
                if (enumMember?.Value != null && enumMember.Value.EqualsIgnoreCase(value))
                {
                    return (T)field.GetValue(null);
                }
            }

            foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (field.Name.EqualsIgnoreCase(value))
                {
                    return (T)field.GetValue(null);
                }
            }

            return default;
        }

        /// <summary>
        /// Formats an 11-digit number such as "79001234567" as "7 (900) 123-45-67" (10 digits give
        /// "(900) 123-45-67"). maskOperatorCode hides the three code digits, maskSubscriberNumber
        /// the number but its last two digits. Other input is returned as it is.
        /// </summary>
        public static string GetPhoneNumberFormatted(this string phone, bool maskOperatorCode = false,
            bool maskSubscriberNumber = false)
        {
            var digits = new string((phone ?? string.Empty).Where(char.IsDigit).ToArray());
            if (digits.Length != 10 && digits.Length != 11)
            {
                return phone;
            }

            var country = digits.Length == 11 ? digits.Substring(0, 1) + " " : string.Empty;
            var number = digits.Substring(digits.Length - 10);
            var code = maskOperatorCode ? "***" : number.Substring(0, 3);
            var middle = maskSubscriberNumber ? "***-**" : $"{number.Substring(3, 3)}-{number.Substring(6, 2)}";

            return $"{country}({code}) {middle}-{number.Substring(8, 2)}";
        }

        public static bool ContainsIgnoreCase(this string value, string part,
            StringComparison comparison = StringComparison.OrdinalIgnoreCase)
        {
            return value != null && part != null && value.IndexOf(part, comparison) >= 0;
        }

        /// <summary>
        /// The text between the first "from" and the next "to" after it (the rest of the string if
        /// "to" does not follow); empty when "from" is missing.
        /// </summary>
        public static string Substring(this string value, string from, string to)
        {
            var start = value?.IndexOf(from, StringComparison.Ordinal) ?? -1;
            if (start < 0)
            {
                return string.Empty;
            }

            start += from.Length;
            var end = value.IndexOf(to, start, StringComparison.Ordinal);
            return end < 0 ? value.Substring(start) : value.Substring(start, end - start);
        }

        /// <summary>
        /// Inserts the separator every "step" characters counted from the end: "1500".InsertMultiple(3, " ")
        /// gives "1 500".
        /// </summary>
        public static string InsertMultiple(this string value, int step, string separator)
        {
            if (string.IsNullOrEmpty(value) || step <= 0)
            {
                return value;
            }

            var builder = new StringBuilder(value);
            for (var index = value.Length - step; index > 0; index -= step)
            {
                builder.Insert(index, separator);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Strips the whitespace left at the end of an input; null stays null.
        /// </summary>
        public static string RemoveOddWhiteSpaceInTheEndIfExists(this string value)
        {
            return value?.TrimEnd();
        }

        /// <summary>
        /// "2775123412341234" gives "2775 1234 1234 1234".
        /// </summary>
        public static string GetCardNumberFormatted(this string cardNumber)
        {
            var digits = cardNumber.Replace(" ", string.Empty);
            var builder = new StringBuilder();
            for (var index = 0; index < digits.Length; index += 4)
            {
                if (index > 0)
                {
                    builder.Append(' ');
                }

                builder.Append(digits, index, Math.Min(4, digits.Length - index));
            }

            return builder.ToString();
        }

        /// <summary>
        /// Compares the last ten digits, so "+7 (900) 123-45-67", "89001234567" and "9001234567" are
        /// one number. Two blank numbers are equal.
        /// </summary>
        public static bool ComparePhoneNumbers(this string phone, string other)
        {
            string LastDigits(string value)
            {
                var digits = new string((value ?? string.Empty).Where(char.IsDigit).ToArray());
                return digits.Length > 10 ? digits.Substring(digits.Length - 10) : digits;
            }

            return LastDigits(phone) == LastDigits(other);
        }
    }
}
