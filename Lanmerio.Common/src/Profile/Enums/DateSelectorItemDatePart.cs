/*
 * Names the date part, day, month or year, of a selector item.
 */
namespace Lanmerio.Common.Profile.Enums
{
    public enum DateSelectorItemDatePart
    {
        Day,
        Month,
        Year
    }
}
