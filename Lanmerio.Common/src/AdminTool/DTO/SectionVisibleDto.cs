/*
 * JSON model for section visibility and the collectible campaign. Sections starts as an empty
 * list, so a missing key leaves no sections rather than null. Dates in CollectibleDto are
 * non-nullable and default to DateTime.MinValue when absent. The two audience flags are nullable,
 * so an absent flag can be told apart from false.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.AdminTool.DTO
{
    public class SectionVisibleDto
    {
        [JsonProperty("sections")]
        public List<SectionDto> Sections { get; set; } = new List<SectionDto>();
        
        [JsonProperty("Collectible")]
        public CollectibleDto Collectible { get; set; } 
    }

    public class SectionDto
    {
        [JsonProperty("code")]
        public int Code { get; set; }
        
        [JsonProperty("visible")]
        public bool Visible { get; set; }
        
        /// <summary>
        /// Maps the JSON "text" field, and defaults to empty.
        /// </summary>
        [JsonProperty("text")]
        public string Name { get; set; } = string.Empty;
    }

    public class CollectibleDto
    {
        [JsonProperty("active")]
        public bool Active { get; set; }
        
        [JsonProperty("is_for_employees")]
        public bool? IsForEmployees { get; set; }
        
        [JsonProperty("is_for_segment")]
        public bool? IsForSegment { get; set; }
        
        /// <summary>
        /// Non-nullable, so a missing start_date or end_date leaves DateTime.MinValue.
        /// </summary>
        [JsonProperty("start_date")]
        public System.DateTime StartDate { get; set; }
        
        [JsonProperty("end_date")]
        public System.DateTime EndDate { get; set; }
        
        [JsonProperty("user_segment_code")]
        public string UserSegmentCode { get; set; } = string.Empty;
    }
}
