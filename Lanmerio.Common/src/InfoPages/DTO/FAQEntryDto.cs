using Newtonsoft.Json;

namespace Lanmerio.Common.InfoPages.DTO
{
    /// <summary>
    /// One question of a FAQ section with its answer.
    /// </summary>
    public class FAQEntryDto
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("question")]
        public string Question { get; set; }

        [JsonProperty("answer")]
        public string Answer { get; set; }
    }
}
