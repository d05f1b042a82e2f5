using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.Reviews
{
    /// <summary>
    /// The ids the uploaded images got, in upload order.
    /// </summary>
    public class UploadImagesResponseDto
    {
        [JsonProperty("images")]
        public List<string> Images { get; set; } = new List<string>();
    }
}
