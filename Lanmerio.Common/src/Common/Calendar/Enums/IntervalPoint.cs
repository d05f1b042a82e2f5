namespace Lanmerio.Common.Common.Calendar.Enums
{
    /// <summary>
    /// Which end of a date interval is edited.
    /// </summary>
    public enum IntervalPoint
    {
        From,
        To
    }
}
