using System;
using System.Globalization;
using System.Text;

namespace Lanmerio.Common.Extensions
{
    public static class BuiltInTypesExtensions
    {
        /// <summary>
        /// true becomes null and false stays false. A nullable filter can then mean "no
        /// restriction" when the flag is set.
        /// </summary>
        public static bool? ToNullIfTrue(this bool value)
        {
            return value ? (bool?) null : false;
        }

        /// <summary>
        /// If min is greater than max, the result is always max. A NaN value passes through as NaN.
        /// </summary>
        public static float Clamp(this float value, float min, float max)
        {
            return Math.Min(Math.Max(value, min), max);
        }

        private const string Base36Alphabet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>
        /// Digits are prepended, most significant first. Example: 71 gives "1Z" (71 % 36 = 35 →
        /// 'Z', 71 / 36 = 1 → '1'). Zero and negative values return an empty string.
        /// </summary>
        public static string ToBase36(this long value)
        {
            var base36 = Base36Alphabet.Length;
            var stringBuilder = new StringBuilder();
            while (value > 0)
            {
                stringBuilder.Insert(0, Base36Alphabet[(int)(value % base36)]);
                value /= base36;
            }
            return stringBuilder.ToString();
        }

        private static IFormatProvider ENUSCultureInfo = CultureInfo.CreateSpecificCulture("en-US");

        /// <param name="val">The decimal value to work with.</param>
        /// <param name="format">The .NET Framework numeric format to be used.
        /// Refer to http://msdn.microsoft.com/en-us/library/0c899ak8.aspx.</param>
        /// <param name="removeDecimals">
        /// true to remove decimals if there isn't any, defaults to true.
        /// </param>
        public static string ToPointsString(this decimal val, string format = "#####0.00", bool removeDecimals = true)
        {
            // A value with a fractional part keeps the full format, so 12.5 gives "12.50".
            if (val % 1 > 0)
            {
                return val.ToString(format);
            }

            if (removeDecimals == true)
            {
                // Cuts the format at the decimal point. "#####0.00" becomes "#####0", so 12 gives
                // "12".
                format = format.SubstringSafe(0, format.IndexOf("."));
            }

            return val.ToString(format);
        }
    }
}
