/*
 * Holds a FAQ section's id, name and entries as read from JSON. With no parameterless constructor,
 * Json.NET fills the constructor parameters by matching names.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lanmerio.Common.InfoPages.DTO
{
    public class FAQResponseDto
    {
        public FAQResponseDto(int id, string name, List<FAQEntryDto> entries)
        {
            Id = id;
            Name = name;
            Entries = entries;
        }

        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("entries")]
        public List<FAQEntryDto> Entries { get; set; }
    }
}
