using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
     public class Image
     {
          [JsonProperty("id")]
          public long? Id { get; set; }
     }
}
