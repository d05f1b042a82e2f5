/*
 * The subscriptions reply: the available subscription types and communication types, each a plain
 * id and title pair read from JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.PersonalCabinet.DTO
{
    public class SubscriptionsListDto : BasePersonalCabinetResponseDto
    {
        [JsonProperty("subscriptionTypes")]
        public List<SubscriptionTypeDto> SubscriptionTypes { get; set; }

        [JsonProperty("subscriptionCommunicationTypes")]
        public List<SubscriptionCommunicationDto> SubscriptionCommunicationTypes { get; set; }
    }
}
