/*
 * Immutable pair of start and end date-times, as published by the period dialog's OnOk.
 */
using System;

namespace Lanmerio.Common.Common.Calendar.Models
{
    public class DateTimeInterval
    {
        public DateTimeInterval(DateTime from, DateTime to)
        {
            From = from;
            To = to;
        }

        public DateTime From { get; }
        public DateTime To { get; }
    }
}
