/*
 * Turns a month number into a short Russian label for the month picker. 1 to 12 map to January
 * through December, with longer names cut and ended with a period and short ones written in full.
 * Any other number gives an empty string.
 */
namespace Lanmerio.Common.Profile.Extensions
{
    public static class CalendarExtensions
    {
        public static string GetMonthTitle(this int month)
        {
            switch (month)
            {
                case 1:
                    return "Янв.";
                case 2:
                    return "Фев.";
                case 3:
                    return "Март";
                case 4:
                    return "Апр.";
                case 5:
                    return "Май";
                case 6:
                    return "Июнь";
                case 7:
                    return "Июль";
                case 8:
                    return "Авг.";
                case 9:
                    return "Сен.";
                case 10:
                    return "Окт.";
                case 11:
                    return "Ноя.";
                case 12:
                    return "Дек.";
                default:
                    return string.Empty;
            }
        }
    }
}
