using System.Linq;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.Helpers
{
    public static class PhoneHelper
    {
        public static string GetPhoneDigits(string phone) =>
            new string((phone ?? string.Empty).Where(char.IsDigit).ToArray());

        /// <summary>
        /// A Russian number as 11 digits starting with 7: "8 900 123-45-67" and "9001234567" both
        /// give "79001234567". Anything else is returned as it is.
        /// </summary>
        public static string? TryFix(string? phone)
        {
            var digits = GetPhoneDigits(phone);
            if (digits.Length == 10)
            {
                return "7" + digits;
            }

            if (digits.Length == 11 && (digits[0] == '7' || digits[0] == '8'))
            {
                return "7" + digits.Substring(1);
            }

            return phone;
        }

        /// <summary>
        /// "79001234567" as "+7 (900) 123-45-67"; a number that cannot be read is returned as it is.
        /// </summary>
        public static string FormatPhone(string phone)
        {
            var digits = GetPhoneDigits(TryFix(phone));
            return digits.Length == 11 && digits[0] == '7' ? "+" + digits.GetPhoneNumberFormatted() : phone;
        }
    }
}
