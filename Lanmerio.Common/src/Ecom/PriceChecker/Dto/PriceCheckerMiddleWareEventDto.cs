/*
 * One price checker event: a name and a value of any type, serialized as it is given.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.PriceChecker.Dto
{
    public class PriceCheckerMiddleWareEventDto
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("value")]
        public object Value { get; set; }
    }
}
