using System;
using Newtonsoft.Json;

namespace Lanmerio.Common.PersonalCabinet.DTO
{
    /// <summary>
    /// A null Id is a subscription the server has not stored yet.
    /// </summary>
    public class SubscriptionDto
    {
        [JsonProperty("id")]
        public int? Id { get; set; }

        [JsonProperty("communicationType")]
        public SubscriptionCommunicationDto CommunicationType { get; set; }

        [JsonProperty("type")]
        public SubscriptionTypeDto Type { get; set; }

        [JsonProperty("startDate")]
        public DateTime? StartDate { get; set; }

        [JsonProperty("endDate")]
        public DateTime? EndDate { get; set; }
    }
}
