/*
 * The request Search takes: the search phrase, written as "searchPhrase".
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Recommendations.API.Requests
{
    public class SearchTrackingRequest : TrackingRequest
    {
        [JsonProperty("searchPhrase")]
        public string SearchPhrase { get; set; }
    }
}
