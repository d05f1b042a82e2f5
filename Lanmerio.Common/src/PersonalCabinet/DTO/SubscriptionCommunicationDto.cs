/*
 * One communication type in the subscriptions reply, read as an id and a title.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.PersonalCabinet.DTO
{
    public class SubscriptionCommunicationDto
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }
    }
}
