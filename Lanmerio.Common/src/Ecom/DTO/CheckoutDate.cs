using System;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    /// <summary>
    /// One day offered for delivery or pickup, with its time slots.
    /// </summary>
    public class CheckoutDate
    {
        [JsonProperty("date")] public DateTimeOffset Date { get; set; }
        [JsonProperty("times")] public TimeSlot[] Times { get; set; } = Array.Empty<TimeSlot>();
    }
}
