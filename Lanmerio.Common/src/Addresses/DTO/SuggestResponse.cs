/*
 * Wraps the "suggestions" array returned by both the suggestion call and the geolocation call.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.Addresses.DTO
{
    public class SuggestResponse
    {
        [JsonProperty("suggestions")]
        public List<SuggestionDto> Suggestions { get; set; }
    }
}
