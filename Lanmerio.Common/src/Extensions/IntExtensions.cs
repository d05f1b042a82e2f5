using System;
using System.Linq;

namespace Lanmerio.Common.Extensions
{
    /// <summary>
    /// Builds Russian product-count labels and clamps any comparable value into a range.
    /// </summary>
    public static class IntExtensions
    {
        public static string ToProductsCount(this int count)
        {
            var rubCount = $"{count} товар";
            var lastNull = int.Parse(count.ToString().Last().ToString());
            var lastTwo = count % 100;

            // Last digit 2 to 4 outside 10 to 20 gets "а"; 10 to 20 or a last digit of 0 or 5 to 9
            // gets "ов". For example, 22 becomes "22 товара", 12 becomes "12 товаров" and 21 stays
            // "21 товар".
            if (lastNull >= 2 && lastNull <= 4 && !(lastTwo >= 10 && lastTwo <= 20))
            {
                rubCount += "а";
            }
            else if (lastTwo >= 10 && lastTwo <= 20 || lastNull >= 5 && lastNull <= 9 || lastNull == 0)
            {
                rubCount += "ов";
            }

            return rubCount;
        }

        public static T Clamp<T>(this T val, T min, T max) where T : IComparable<T>
        {
            if (val.CompareTo(min) < 0)
            {
                return min;
            }

            if (val.CompareTo(max) > 0)
            {
                return max;
            }

            return val;
        }
    }
}
