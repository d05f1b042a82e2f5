/*
 * JSON shape of a promotion as read with Newtonsoft.Json. Properties marked Required.Always must
 * be present and non-null, or deserialization throws: id, kind, name, picture and position_single.
 * The rest are optional. Kind is read from its string name, and the position and deeplink fields
 * use dedicated converters.
 */
using System.Collections.Generic;
using Lanmerio.Common.Common;
using Lanmerio.Common.Deeplinks;
using Akavache;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Lanmerio.Common.AdminTool.DTO
{
    public class PromotionDto
    {
        /// <summary>
        /// Stored as a raw nullable long. A missing key leaves null.
        /// </summary>
        [JsonProperty("begins_on")]
        public long? BeginsOn { get; set; }
        
        [JsonProperty("category_code")]
        public string CategoryCode { get; set; }
        
        [JsonProperty("category_title")]
        public string CategoryTitle { get; set; }
                
        [JsonProperty("category_description")]
        public string CategoryDescription { get; set; }
        
        [JsonProperty("category_link_text")]
        public string CategoryLinkText { get; set; }

        [JsonProperty("category_link")]
        public string CategoryLink { get; set; }
        
        [JsonProperty("description")]
        public string Description { get; set; }    
        
        [JsonProperty("ends_on")]
        public long? EndsOn { get; set; }
        
        [JsonProperty("id", Required = Required.Always)]
        public int Id { get; set; }

        /// <summary>
        /// StringEnumConverter maps the JSON string to a PromotionKind member by name.
        /// </summary>
        [JsonProperty("kind", Required = Required.Always), JsonConverter(typeof(StringEnumConverter))]
        public PromotionKind Kind { get; set; }

        [JsonProperty("name", Required = Required.Always)]
        public string Name { get; set; }

        [JsonProperty("picture", Required = Required.Always)]
        public string Picture { get; set; }

        [JsonProperty("position_single", Required = Required.Always),
         JsonConverter(typeof(PositionSingleJsonConverter))]
        public PromotionPosition PositionSingle { get; set; }

        /// <summary>
        /// Optional list of positions, read by a separate converter from the single position above.
        /// </summary>
        [JsonProperty("position_multiple", Required = Required.Default),
         JsonConverter(typeof(PositionMultipleJsonConverter))]
        public List<PromotionPosition> Position { get; set; }

        /// <summary>
        /// Both a single region id and a region id list are read. Each is null when its key is
        /// absent.
        /// </summary>
        [JsonProperty("region_id")]
        public int? RegionId { get; set; }

        [JsonProperty("regions")]
        public List<int> RegionIds { get; set; }

        [JsonProperty("stores")]
        public List<int> StoreIds { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }
        
        /// <summary>
        /// Nullable, so a missing key leaves no deeplink. DeeplinkId holds the navigation_code
        /// value.
        /// </summary>
        [JsonProperty("navigated_to", Required = Required.Default), JsonConverter(typeof(DeeplinkTypeConverter))]
        public DeeplinkType? Deeplink { get; set; }

        [JsonProperty("navigation_code", Required = Required.Default)]
        public string DeeplinkId { get; set; }
        
        /// <summary>
        /// Has no JsonProperty attribute, so Newtonsoft matches it by the name "GimaId". It stays
        /// "" when absent.
        /// </summary>
        public string GimaId { get; set; } = "";
    }
}
