/*
 * A tag with an id, a name and a sort order. All three keys are required, so a tag missing any of
 * them fails deserialization.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    public class Tag
    {
        [JsonProperty("id", Required = Required.Always)]
        public long Id { get; set; }

        [JsonProperty("name", Required = Required.Always)]
        public string Name { get; set; }

        [JsonProperty("sort", Required = Required.Always)]
        public int Sort { get; set; }
    }
}
