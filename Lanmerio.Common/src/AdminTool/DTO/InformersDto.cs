using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.AdminTool.DTO
{
    /// <summary>
    /// Informer texts of the stamps section; a missing key gives an empty list.
    /// </summary>
    public class InformersDto
    {
        [JsonProperty("informers")]
        public List<string> Informers { get; set; } = new List<string>();
    }
}
