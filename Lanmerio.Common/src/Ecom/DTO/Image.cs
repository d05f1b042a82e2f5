/*
 * Image reference that holds only a nullable numeric id.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
     public class Image
     {
          [JsonProperty("id")]
          public int? Id { get; set; }
     }
}
