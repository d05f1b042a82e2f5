/*
 * Wraps a value with an absolute UTC expiry time for JSON storage. The expiry defaults to thirty
 * days from creation.
 */
using System;
using Newtonsoft.Json;

namespace Lanmerio.Common.Common
{
    internal class TimedPreference<T>
    {
        /// <summary>
        /// On deserialization the stored "expiration" is applied through its setter after
        /// construction. It replaces the time computed from the default lifespan.
        /// </summary>
        [JsonConstructor]
        public TimedPreference(T value, TimeSpan lifespan)
        {
            Value = value;
            Expiration = DateTime.UtcNow.Add(lifespan);
        }

        public TimedPreference(T value)
        {
            Value = value;
            Expiration = DateTime.UtcNow.Add(TimeSpan.FromDays(30));
        }

        [JsonProperty("expiration")]
        public DateTime Expiration { get; set; }

        [JsonProperty("value")]
        public T Value { get; set; }
    }
}
