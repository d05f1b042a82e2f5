/*
 * Models the region list: RegionsResponse holds every region bundle plus a default bundle, each
 * bundle lists its child regions under the key fias, and each RegionDto is one such child region.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    public class RegionDto
    {
        [JsonProperty("id", Required = Required.Always)]
        public long Id { get; set; }

        [JsonProperty("name", Required = Required.Always)]
        public string Name { get; set; }

        /// <summary>
        /// FiasId must be a string that Json.NET can read as a Guid; if it is not, or the key is
        /// absent, deserialization fails.
        /// </summary>
        [JsonProperty("fias_id", Required = Required.Always)]
        public Guid FiasId { get; set; }

        [JsonProperty("type", Required = Required.Always)]
        public string Type { get; set; }
    }

    public class RegionBundleDto
    {
        [JsonProperty("id", Required = Required.Always)]
        public long Id { get; set; }

        [JsonProperty("name", Required = Required.Always)]
        public string Name { get; set; }

        [JsonProperty("fias_id", Required = Required.Always)]
        public Guid FiasId { get; set; }

        [JsonProperty("default", Required = Required.Always)]
        public bool Default { get; set; }

        /// <summary>
        /// childRegions is optional, so it is null when the payload has no fias key.
        /// </summary>
        [JsonProperty("fias", Required = Required.Default)]
        public List<RegionDto> childRegions { get; set; }

        /// <summary>
        /// InLoyalty is not required and is false when the key is absent.
        /// </summary>
        [JsonProperty("in_loyalty")]
        public bool InLoyalty { get; set; }
    }

    public class RegionsResponse
    {
        /// <summary>
        /// Both keys are required; when reading, Json.NET fills the IEnumerable with a list.
        /// </summary>
        [JsonProperty("regions", Required = Required.Always)]
        public IEnumerable<RegionBundleDto> Regions { get; set; }

        [JsonProperty("regionDefault", Required = Required.Always)]
        public RegionBundleDto Default { get; set; }
    }
}
