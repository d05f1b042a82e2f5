/*
 * Shapes a named event as JSON, with a "name" string and a "value" object holding its details.
 */
using Lanmerio.Common.Ecom.PriceChecker.Dto;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.PriceChecker.Dto
{
    public class PriceCheckerMiddleWareEventDtoAfterOpenPricechecker
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("value")]
        public ValueAfterOpenPricecheckerDto ValueDto { get; set; }
    }
}
